/*
 * Carries out the add-in's commands. The main one reads an ASCII legacy VTK POLYDATA file and adds
 * its line and polygon edges to the active document's main part as straight curve segments. The
 * others open a help page stored beside the assembly, and store or show a registration name under
 * a per-user registry key. The import command passes the chosen path to ReadVtk and shows any
 * exception it throws as a message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using SpaceClaim.Api.V4;
using SpaceClaim.Api.V4.Geometry;
using SpaceClaim.Api.V4.Modeler;

namespace OBDEDEX.VTKImport
{
    public static class Module1
    {
        private const string Key = @"HKEY_CURRENT_USER\Software\VTKImport";

        public static void vtkImportCommand()
        {
            OpenFileDialog dialog = new OpenFileDialog { Filter = "VTK|*.vtk" };
            try
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    ReadVtk(dialog.FileName, Window.ActiveWindow.Document.MainPart);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public static void ReadVtk(string fileName, Part part)
        {
            string[] lines = File.ReadAllLines(fileName);
            if (lines.Length < 4 || !lines[0].StartsWith("# vtk DataFile") || lines[2].Trim() != "ASCII" || lines[3].Trim() != "DATASET POLYDATA")
                throw new InvalidDataException(fileName + " is not ASCII POLYDATA VTK.");
            // All text after the four header lines becomes one whitespace-separated token stream,
            // so a section may span lines or share them.
            string[] t = string.Join(" ", lines, 4, lines.Length - 4).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            Func<int, double> number = k => double.Parse(t[k], System.Globalization.CultureInfo.InvariantCulture);
            List<Point> points = new List<Point>();
            for (int i = 0; i < t.Length && t[i] != "POINT_DATA" && t[i] != "CELL_DATA"; )
            {
                string keyword = t[i];
                int count = int.Parse(t[i + 1]);
                // The i += 3 runs for every section. It skips the keyword, the count and the third
                // header token, which is the point type or the cell-list size. Only POINTS then
                // reads count x, y, z triples.
                for (i += 3; keyword == "POINTS" && points.Count < count; i += 3)
                    points.Add(Point.Create(number(i), number(i + 1), number(i + 2)));
                for (int cell = 0; keyword != "POINTS" && cell < count; cell++)
                {
                    int size = int.Parse(t[i]);
                    // LINES joins each index to the next one, and POLYGONS adds the closing edge.
                    // Other cell kinds, such as VERTICES, add nothing, but their tokens are still
                    // skipped.
                    int last = keyword == "LINES" ? size - 1 : keyword == "POLYGONS" ? size : 0;
                    for (int k = 1; k <= last; k++)
                        DesignCurve.Create(part, CurveSegment.Create(points[int.Parse(t[i + k])], points[int.Parse(t[i + k % size + 1])]));
                    i += size + 1;
                }
            }
        }

        public static void vtkHelpCommand() { Help.ShowHelp(null, Path.ChangeExtension(typeof(Module1).Assembly.Location, "htm")); }

        public static void vtkRegisterCommand()
        {
            string name = Interaction.InputBox("Register to:", "Register");
            // InputBox returns an empty string when cancelled, so nothing is stored then.
            if (name.Length > 0)
                Registry.SetValue(Key, "RegisteredTo", name);
        }

        public static void vtkAboutCommand()
        {
            string name = (string)Registry.GetValue(Key, "RegisteredTo", null);
            MessageBox.Show("VTK Import " + typeof(Module1).Assembly.GetName().Version + "\n" + (name == null ? "Unregistered" : "Registered to " + name));
        }
    }
}
