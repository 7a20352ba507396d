using System.IO;
using ForexTesterSoftware.Lib;

namespace ForexSpeedUp.Installation
{
    /// <summary>
    /// Adds a chart that runs the program's expert to the terminal's default profile. The
    /// terminal reads its charts at start, so it must restart.
    /// </summary>
    class CreateNewChartInstallAction : ITerminalInstallAction
    {
        private readonly Chart _chart;

        public CreateNewChartInstallAction(Chart chart)
        {
            _chart = chart;
        }

        public bool ShouldRestartTerminal
        {
            get { return true; }
        }

        public string Description
        {
            get { return "Chart installation. Chart path=" + _chart.Path; }
        }

        public void PerformAction()
        {
            Utils.EnsureDirectoryExists(Path.GetDirectoryName(_chart.Path));
            File.WriteAllLines(_chart.Path, new[]
            {
                "<chart>",
                "symbol=EURUSD",
                "period=60",
                "<expert>",
                "name=" + Constants.EXPERT_NAME_SPEED_UP,
                "flags=343",
                "</expert>",
                "</chart>"
            });
        }
    }
}
