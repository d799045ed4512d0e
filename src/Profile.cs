/// <summary>
/// The player's profile, handed to Report.ProfileChanged.
/// </summary>
public class Profile
{
}
