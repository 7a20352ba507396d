/*
 * One install step: a runnable action, its description, and a terminal-restart flag.
 */
namespace ForexSpeedUp.Installation
{
    public interface ITerminalInstallAction
    {
        bool ShouldRestartTerminal { get; }
        void PerformAction();
        string Description { get; }
    }
}
