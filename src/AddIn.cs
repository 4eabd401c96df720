/*
 * Adds a VTK import tool to the SpaceClaim host. Initialize registers four commands (Import, Help,
 * Register and About). Each command's Executing handler forwards to a static Module1 method, and
 * its Updating handler keeps it enabled. GetCustomUI gives the host ribbon XML read from an
 * embedded resource. Command images come from a shared ResourceManager that is created on first
 * use.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;

using System.Resources;
using System.Windows.Forms;

using SpaceClaim.Api.V4;
using SpaceClaim.Api.V4.Extensibility;
using SpaceClaim.Api.V4.Modeler;

namespace OBDEDEX.VTKImport
{
    public partial class AddIn : AddInBase, IExtensibility, ICommandExtensibility, IRibbonExtensibility
    {
        /// <summary>
        /// The result is marshalled as a one-byte value, and this method always reports success.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Connect()
        {
            return true;
        }
        public void Disconnect() { }
        public string GetCustomUI()
        {
            // The resource name must match the embedded file's name exactly; if no such resource
            // exists, GetManifestResourceStream returns null and the StreamReader constructor
            // throws.
            using (var reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Ribbon.xml")))
            {
                return reader.ReadToEnd();
            }
        }
        /// <summary>
        /// Each helper creates one command by its id and attaches its handlers; the first image
        /// lookup here also creates the shared ResourceManager.
        /// </summary>
        public void Initialize()
        {
            InitializeImport();
            InitializeHelp();
            InitializeRegister();
            InitializeAbout();
        }

        // Commands
        public void Import_Updating(object sender, EventArgs e) { ((Command)sender).IsEnabled = true; }
        public void Import_Executing(object sender, EventArgs e) { Module1.vtkImportCommand(); }

        public void Help_Updating(object sender, EventArgs e) { ((Command)sender).IsEnabled = true; }
        public void Help_Executing(object sender, EventArgs e) { Module1.vtkHelpCommand(); }

        public void Register_Updating(object sender, EventArgs e) { ((Command)sender).IsEnabled = true; }
        public void Register_Executing(object sender, EventArgs e) { Module1.vtkRegisterCommand(); }

        public void About_Updating(object sender, EventArgs e) { ((Command)sender).IsEnabled = true; }
        public void About_Executing(object sender, EventArgs e) { Module1.vtkAboutCommand(); }

        #region [Tab] Custom tab initialization methods
        private void InitializeImport()
        {
            Command command = Command.Create("VTKImport.Import");
            command.Text = "Import";
            command.Hint = "Click to import a Visualization Toolkit VTK file";
            command.Journal = false;
            // GetObject returns null for an unknown name, so a missing image entry gives a command
            // with no image rather than an error.
            command.Image = (Image)Resources.GetObject("Import");
            command.Updating += Import_Updating;
            command.Executing += Import_Executing;
        }
        private void InitializeHelp()
        {
            Command command = Command.Create("VTKImport.Help");
            command.Text = "Help";
            command.Hint = "Click to display the VTK Import for SpaceClaim help file";
            command.Journal = false;
            command.Image = (Image)Resources.GetObject("Help");
            command.Updating += Help_Updating;
            command.Executing += Help_Executing;
        }
        private void InitializeRegister()
        {
            Command command = Command.Create("VTKImport.Register");
            command.Text = "Register";
            command.Hint = "Click to register your copy of VTK Import for SpaceClaim";
            command.Journal = false;
            command.Image = (Image)Resources.GetObject("Register");
            command.Updating += Register_Updating;
            command.Executing += Register_Executing;
        }
        private void InitializeAbout()
        {
            Command command = Command.Create("VTKImport.About");
            command.Text = "About";
            command.Hint = "Click to display the VTK Import for SpaceClaim about box";
            command.Journal = false;
            command.Image = (Image)Resources.GetObject("About");
            command.Updating += About_Updating;
            command.Executing += About_Executing;
        }
        /// <summary>
        /// Built lazily with no locking; if "VTKImport.Resources" does not match the embedded
        /// resources name, GetObject throws MissingManifestResourceException.
        /// </summary>
        private static ResourceManager Resources
        {
            get
            {
                if (resourceManager == null)
                    resourceManager = new ResourceManager("VTKImport.Resources", Assembly.GetExecutingAssembly());
                return resourceManager;
            }
        }
        #endregion
        /// <summary>
        /// Stays null until the Resources getter first runs.
        /// </summary>
        private static ResourceManager resourceManager = null;
    }
}
