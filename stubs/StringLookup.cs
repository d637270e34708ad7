// Stand-in: the program's table of its hidden strings is not part of this source. Each number
// gets a placeholder text made from the number alone, of the form "#N|*", which every use
// accepts (a file dialog's Filter needs "description|pattern"). It decodes nothing.
using System.Collections.Concurrent;

public static class StringLookup
{
    private static readonly ConcurrentDictionary<int, string> Texts = new ConcurrentDictionary<int, string>();

    /// <summary>The text of entry <paramref name="id"/>; the same instance on every call.</summary>
    public static string Get(int id) => Texts.GetOrAdd(id, n => "#" + n + "|*");
}
