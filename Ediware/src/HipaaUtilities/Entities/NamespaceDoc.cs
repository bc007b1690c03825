namespace Ediware.HipaaUtilities.Entities
{
    /// <summary>Gives the namespace that 007's trading-partner form imports a member; nothing in it is used.</summary>
    internal static class NamespaceDoc
    {
    }
}
