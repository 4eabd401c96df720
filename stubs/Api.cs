// Stand-in for the CAD host's API.
using System;
using System.Collections.Generic;
using SpaceClaim.Api.V4.Geometry;
using SpaceClaim.Api.V4.Modeler;

namespace SpaceClaim.Api.V4.Extensibility
{
    public abstract class AddInBase { }
    public interface IExtensibility { bool Connect(); void Disconnect(); }
    public interface ICommandExtensibility { void Initialize(); }
    public interface IRibbonExtensibility { string GetCustomUI(); }
}

namespace SpaceClaim.Api.V4.Geometry
{
    public struct Point
    {
        public double X, Y, Z;
        public static Point Create(double x, double y, double z) => new Point { X = x, Y = y, Z = z };
        public override string ToString() => FormattableString.Invariant($"({X}, {Y}, {Z})");
    }
}

namespace SpaceClaim.Api.V4.Modeler
{
    public interface ITrimmedCurve { Point StartPoint { get; } Point EndPoint { get; } }

    public class CurveSegment : ITrimmedCurve
    {
        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
        public static CurveSegment Create(Point start, Point end) => new CurveSegment { StartPoint = start, EndPoint = end };
    }
}

namespace SpaceClaim.Api.V4
{
    public class Command
    {
        public static Dictionary<string, Command> Commands = new Dictionary<string, Command>();
        public string Text, Hint;
        public bool Journal, IsEnabled;
        public System.Drawing.Image Image;
        public EventHandler<EventArgs> Updating, Executing;
        public static Command Create(string id) => Commands[id] = new Command();
        public void Execute()
        {
            Updating(this, EventArgs.Empty);
            if (IsEnabled)
                Executing(this, EventArgs.Empty);
        }
    }

    public class Window { public static Window ActiveWindow = new Window(); public Document Document = new Document(); }
    public class Document { public Part MainPart = new Part(); }
    public class Part { public List<DesignCurve> Curves = new List<DesignCurve>(); }

    public class DesignCurve
    {
        public ITrimmedCurve Shape;
        /// <summary>
        /// Returns nothing in this stub, unlike SpaceClaim, where DesignCurve.Create returns the
        /// new curve.
        /// </summary>
        public static void Create(Part parent, ITrimmedCurve shape) => parent.Curves.Add(new DesignCurve { Shape = shape });
    }
}
