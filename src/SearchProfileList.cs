using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>The search profiles: the default profile first, then the ones the user made.</summary>
internal class SearchProfileList
{
    public SearchProfileList()
    {
        Normalize();
    }

    /// <summary>All profiles, the default one included.</summary>
    public List<SearchProfile> Items { get; } = new List<SearchProfile>();

    /// <summary>The default profile.</summary>
    public SearchProfile Default => Items.First(p => p.IsDefault);

    /// <summary>Normalises the list: no empty slots, and one default profile in front.</summary>
    public void Normalize()
    {
        Items.RemoveAll(p => p == null);
        SearchProfile defaultProfile = Items.FirstOrDefault(p => p.IsDefault) ?? new SearchProfile(StringLookup.Get(1250), true);
        Items.Remove(defaultProfile);
        Items.Insert(0, defaultProfile);
    }

    /// <summary>The profiles other than the default one.</summary>
    public IEnumerable<SearchProfile> GetUserProfiles() => Items.Where(p => !p.IsDefault);

    /// <summary>The profile with this name (case ignored), or null.</summary>
    public SearchProfile Find(string name) => Items.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));

    /// <summary>Adds a profile.</summary>
    public void Add(SearchProfile profile) => Items.Add(profile);

    /// <summary>Removes a profile.</summary>
    public void Remove(SearchProfile profile) => Items.Remove(profile);
}
