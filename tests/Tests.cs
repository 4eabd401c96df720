/*
 * Loads the add-in as the host does and checks that each command named in its ribbon XML has an
 * image. It also checks that ReadVtk rejects a BINARY header and turns a small POLYDATA file into
 * the expected segments.
 */
using System.IO;
using System.Xml.Linq;
using OBDEDEX.VTKImport;
using SpaceClaim.Api.V4;
using Xunit;

public class Tests
{
    [Fact]
    public void HostLoadsEveryRibbonCommand()
    {
        AddIn addIn = new AddIn();
        addIn.Connect();
        addIn.Initialize();
        foreach (XAttribute id in XDocument.Parse(addIn.GetCustomUI()).Descendants().Attributes("command"))
            Assert.NotNull(Command.Commands[id.Value].Image);
    }

    [Fact]
    public void ImportReadsPolyDataOnly()
    {
        string file = Path.GetTempFileName();
        Part part = new Part();
        File.WriteAllText(file, "# vtk DataFile Version 3.0\nt\nBINARY\nDATASET POLYDATA");
        Assert.Throws<InvalidDataException>(() => Module1.ReadVtk(file, part));
        // Three points, one vertex, one two-point line and one triangle. The text after CELL_DATA
        // is never parsed.
        File.WriteAllText(file, "# vtk DataFile Version 3.0\nt\nASCII\nDATASET POLYDATA\nPOINTS 3 float\n0 0 0 1 2 3 4 5 6\n"
            + "VERTICES 1 2\n1 2\nLINES 1 3\n2 0 1\nPOLYGONS 1 4\n3 0 1 2\nCELL_DATA 2\nX");
        Module1.ReadVtk(file, part);
        // One segment comes from the line and three from the triangle. The vertex adds none.
        Assert.Equal("(0, 0, 0)(1, 2, 3) (0, 0, 0)(1, 2, 3) (1, 2, 3)(4, 5, 6) (4, 5, 6)(0, 0, 0)",
            string.Join(" ", part.Curves.ConvertAll(c => c.Shape.StartPoint + "" + c.Shape.EndPoint)));
    }
}
