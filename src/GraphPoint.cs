/*
 * Holds one sample for a graph: a time in seconds, a height with its unit (default "ft"), and the
 * minimum protected height and enclosure height carried alongside it, all freely settable after
 * construction.
 */
namespace NorraDex
{
    public class GraphPoint
    {
        public GraphPoint(double timeInSeconds, double heightNumber, double minProtectedHeight, double enclosureHeight, string heightUom = "ft")
        {
            this.TimeInSeconds = timeInSeconds;
            this.HeightNumber = heightNumber;
            this.HeightUom = heightUom;
            this.MinimumProtectedHeightNumber = minProtectedHeight;
            this.EnclosureHeight = enclosureHeight;
        }
        public double TimeInSeconds { get; set; }
        public double HeightNumber { get; set; }
        public string HeightUom { get; set; }
        public double MinimumProtectedHeightNumber { get; set; }
        public double EnclosureHeight { get; set; }
    }
}
