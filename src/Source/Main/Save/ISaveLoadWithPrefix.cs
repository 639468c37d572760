/// <summary>
/// Saves and loads under a prefix chosen by the caller, each call returning a bool.
/// </summary>
public interface ISaveLoadWithPrefix
{
	bool Save(string prefix);
	bool Load(string prefix);
}
