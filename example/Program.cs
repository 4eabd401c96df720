// Stand-in for the CAD host program.
using System;
using System.Windows.Forms;
using System.Xml.Linq;
using OBDEDEX.VTKImport;
using SpaceClaim.Api.V4;

/// <summary>
/// Runs the add-in in a bare Windows Forms window. It connects and initializes the add-in, then
/// turns each "command" attribute in its custom UI XML into a toolbar button that runs that command
/// and prints the start and end points of every curve in the main part. It disconnects once the
/// window closes.
/// </summary>
static class Program
{
    [STAThread]
    static void Main()
    {
        AddIn addIn = new AddIn();
        addIn.Connect();
        addIn.Initialize();
        Form form = new Form();
        ToolStrip ribbon = new ToolStrip { Parent = form };
        foreach (XAttribute id in XDocument.Parse(addIn.GetCustomUI()).Descendants().Attributes("command"))
        {
            Command command = Command.Commands[id.Value];
            // Updating is raised once before the button is built, so the button's text, image and
            // enabled state are those left after the handler runs; Enabled is not refreshed
            // afterwards.
            command.Updating(command, EventArgs.Empty);
            ribbon.Items.Add(command.Text, command.Image, (sender, e) =>
            {
                command.Execute();
                foreach (DesignCurve curve in Window.ActiveWindow.Document.MainPart.Curves)
                    Console.WriteLine(curve.Shape.StartPoint + " " + curve.Shape.EndPoint);
            }).Enabled = command.IsEnabled;
        }
        Application.Run(form);
        addIn.Disconnect();
    }
}
