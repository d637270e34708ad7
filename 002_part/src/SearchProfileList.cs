using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>The search profiles: the default profile first, then the ones the user made.</summary>
internal class SearchProfileList
{
    public SearchProfileList()
    {
        iql();
    }

    /// <summary>All profiles, the default one included.</summary>
    public List<SearchProfile> Items { get; } = new List<SearchProfile>();

    /// <summary>The default profile.</summary>
    public SearchProfile nnq => Items.First(p => p.nnn);

    /// <summary>Normalises the list: no empty slots, and one default profile in front.</summary>
    public void iql()
    {
        Items.RemoveAll(p => p == null);
        SearchProfile defaultProfile = Items.FirstOrDefault(p => p.nnn) ?? new SearchProfile(StringLookup.Get(1250), true);
        Items.Remove(defaultProfile);
        Items.Insert(0, defaultProfile);
    }

    /// <summary>The profiles other than the default one.</summary>
    public IEnumerable<SearchProfile> iqm() => Items.Where(p => !p.nnn);

    /// <summary>The profile with this name (case ignored), or null.</summary>
    public SearchProfile Find(string name) => Items.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));

    /// <summary>Adds a profile.</summary>
    public void iqo(SearchProfile profile) => Items.Add(profile);

    /// <summary>Removes a profile.</summary>
    public void iqs(SearchProfile profile) => Items.Remove(profile);
}
