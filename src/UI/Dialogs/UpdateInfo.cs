namespace SonicsElixir
{
    /// <summary>An available update: its version and release notes, as shown by <see cref="UpdateDialog"/>.</summary>
    public sealed record UpdateInfo(string Version, string ReleaseNotes);
}
