/*
 * Builds a sample catalog with three views in memory, validates it, prints the issue count and
 * HTML report, then saves it to the given path. Build assembles the model from the View, Region
 * and Part helpers. Draw runs only after the views hold their regions, so each PNG it renders is
 * drawn from those regions' paths. Parts are tied to regions by the region ID given to Part.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using Agilent.Analytical.Instrument.IPBModel;

namespace Examples
{
    /// <summary>
    /// Writes a small sample catalog: MakeCatalog PATH NAME VERSION CATEGORY [LINKED-CATALOG-NAME]
    /// </summary>
    public static class MakeCatalog
    {
        public static int Main(string[] args)
        {
            // With fewer than four arguments, the usage text is printed and the exit code is 2; a
            // fifth argument, when present, names the linked catalog.
            if (args.Length < 4)
            {
                Console.WriteLine("usage: MakeCatalog PATH NAME VERSION CATEGORY [LINKED-CATALOG-NAME]");
                return 2;
            }
            IPBModel model = Build(args[1], args[2], args[3], args.Length > 4 ? args[4] : null);
            IPBModelIssues issues = new IPBModelIssues(args[1]);
            issues.AddIssues(model.Validate());
            Console.WriteLine("Validate: " + issues.Issues.Count + " issue(s)");
            Console.Write(issues.HTMLReport);
            // The catalog is saved whatever number of issues validation reported.
            model.SerializeToFile(args[0]);
            Console.WriteLine("Saved " + args[0]);
            return 0;
        }

        /// <summary>
        /// Front and Back views to rotate between; the Front view holds a region into the Pump
        /// sub-view, a parts region, a web link and, when linkedModel is given, a region that
        /// opens that catalog. The Pump view holds a standard and a service part.
        /// </summary>
        public static IPBModel Build(string name, string version, string category, string linkedModel)
        {
            IPBModel model = new IPBModel();
            model.ModelName.SetLocaleInDictionary("en", name);
            model.ModelDescription.SetLocaleInDictionary("en", name + " sample parts catalog");
            model.ModelCategory.SetLocaleInDictionary("en", category);
            model.ModelVersion = version;
            model.MinimumApplicationVersion = "A.1.6";
            model.ServiceLevelModel = true;

            IPBModelView front = View("Front", new IPBModelViewOrientation(IPBModelViewVerticalOrientation.Center, IPBModelViewHorizontalOrientation.Front));
            IPBModelView back = View("Back", new IPBModelViewOrientation(IPBModelViewVerticalOrientation.Center, IPBModelViewHorizontalOrientation.Back));
            // The Pump view gets no orientation, so HasOrientation is false and Orientation holds
            // the default value.
            IPBModelView pump = View("Pump", null);
            // The first region's action value is "Pump", the Name given to the pump view, and the
            // ShowParts regions leave the value empty. Each x is a box centre, so 60, 160 and 260
            // give 80-pixel boxes from 20 to 100, 120 to 200 and 220 to 300, with 20 pixels
            // between them.
            front.Regions = new[] {
                Region(1, "Pump", IPBModelViewRegionAction.ShowModelView, "Pump", 60),
                Region(2, "Seals", IPBModelViewRegionAction.ShowParts, "", 160),
                Region(3, "Manual", IPBModelViewRegionAction.LaunchWeb, "http://127.0.0.1:8765/manual.html", 260) };
            if (!String.IsNullOrEmpty(linkedModel))
            {
                // An array cannot grow, so a new array of four regions is built; the added region
                // at x 360 takes the linked catalog name as its action value.
                front.Regions = new[] { front.Regions[0], front.Regions[1], front.Regions[2],
                    Region(4, linkedModel, IPBModelViewRegionAction.ShowModel, linkedModel, 360) };
            }
            // Both parts carry region ID 2, the Seals region.
            front.Parts = new[] {
                Part(2, "0905-1175", "O-ring seal kit", IPBModelPartType.Standard),
                Part(2, "5063-6589", "Seal wash gasket", IPBModelPartType.Standard) };
            back.Regions = new[] { Region(1, "Fan", IPBModelViewRegionAction.ShowParts, "", 160) };
            back.Parts = new[] { Part(1, "3160-1017", "Cooling fan", IPBModelPartType.Standard) };
            pump.Regions = new[] { Region(1, "Pump head", IPBModelViewRegionAction.ShowParts, "", 160) };
            pump.Parts = new[] {
                Part(1, "G1311-60004", "Pump head assembly", IPBModelPartType.Standard),
                Part(1, "G1311-69300", "Pump drive exchange", IPBModelPartType.Service) };

            // Draw runs after every region is assigned, because it reads each region's path.
            model.Views = new[] { front, back, pump };
            foreach (IPBModelView view in model.Views)
            {
                Draw(view);
            }
            // The front view serves as both the primary view and the thumbnail view.
            model.PrimaryViewID = front.ID;
            model.ThumbnailViewID = front.ID;
            return model;
        }

        private static IPBModelView View(string name, IPBModelViewOrientation? orientation)
        {
            IPBModelView view = new IPBModelView();
            view.Name = name;
            view.DisplayName.SetLocaleInDictionary("en", name);
            view.HasOrientation = orientation.HasValue;
            view.Orientation = orientation.GetValueOrDefault();
            return view;
        }

        /// <summary>
        /// A plain drawing of the view: its name and a labelled box around each region.
        /// </summary>
        private static void Draw(IPBModelView view)
        {
            // A 480 by 360 bitmap holds every region box, whose lowest edge is at y 220, together
            // with its label 4 pixels below.
            using (Bitmap image = new Bitmap(480, 360))
            using (MemoryStream png = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(image))
                using (Font font = new Font(FontFamily.GenericSansSerif, 10))
                {
                    g.Clear(Color.White);
                    g.DrawString(view.Name + " view", font, Brushes.Black, 10, 10);
                    foreach (IPBModelViewRegion region in view.Regions)
                    {
                        RectangleF box = region.Path.GetBounds();
                        g.DrawRectangle(Pens.SlateGray, box.X, box.Y, box.Width, box.Height);
                        g.DrawString(region.RegionName, font, Brushes.SlateGray, box.X, box.Bottom + 4);
                    }
                }
                // The image is saved only after the Graphics is disposed, so all the drawing ends
                // up in the PNG bytes kept in ImageData.
                image.Save(png, ImageFormat.Png);
                view.ImageData = png.ToArray();
            }
        }

        private static IPBModelViewRegion Region(int id, string name, IPBModelViewRegionAction action, string actionValue, int x)
        {
            IPBModelViewRegion region = new IPBModelViewRegion();
            region.ID = id;
            region.RegionName = name;
            region.RegionDisplayText.SetLocaleInDictionary("en", name);
            region.Action = action;
            region.ActionValue = actionValue;
            GraphicsPath path = new GraphicsPath();
            // This is an 80-pixel square centred on x, from y 140 to 220: x 160 gives 120 to 200.
            path.AddRectangle(new RectangleF(x - 40, 140, 80, 80));
            region.Path = path;
            return region;
        }

        private static IPBModelViewRegionPart Part(int region, string number, string description, IPBModelPartType type)
        {
            // The region ID is passed both as a number and as text.
            IPBModelViewRegionPart part = new IPBModelViewRegionPart(region, number, region.ToString(), 1, type);
            part.Descriptions.SetLocaleInDictionary("en", description);
            return part;
        }
    }
}
