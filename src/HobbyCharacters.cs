/// <summary>
/// The characters that deliver notifications, one per profile in Notifier.characterProfiles.
/// </summary>
public enum HobbyCharacters
{
    PocketWatch,
    Frog,
    Bear,
    Pig
}
