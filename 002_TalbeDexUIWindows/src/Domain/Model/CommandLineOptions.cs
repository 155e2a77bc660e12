/*
 * Switches that the CommandLine library binds from the process arguments when the application
 * starts.
 */
using CommandLine;

namespace TalbeDex.UI.Windows.Domain.Model
{
    public class CommandLineOptions
    {
        /// <summary>
        /// The flag is false unless the background switch is passed.
        /// </summary>
        [Option("background", Default=false,
          HelpText = "Indica que a aplicação deve ser iniciada em plano de fundo (default: false)")]

        public bool Background { get; set; }


        /// <summary>
        /// The squirrel switches keep the text given with them, except squirrel-firstrun, which is
        /// a plain flag.
        /// </summary>
        [Option("squirrel-install")]
        public string SquirrelInstall { get; set; }

        [Option("squirrel-firstrun")]
        public bool SquirrelFirstRun { get; set; }

        [Option("squirrel-updated")]
        public string SquirrelUpdated { get; set; }

        [Option("squirrel-uninstall")]
        public string SquirrelUninstall { get; set; }
    }
}
