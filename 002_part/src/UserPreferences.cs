/// <summary>TODO</summary>
internal class UserPreferences
{
}
