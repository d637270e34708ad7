/// <summary>Receives key and text pairs, such as the texts to translate.</summary>
public interface IStringSink
{
    void Add(string key, string text);
}
