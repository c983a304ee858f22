/// <summary>
/// An empty interface: implementing it adds no members.
/// </summary>
public interface IFMCButton
{
}
