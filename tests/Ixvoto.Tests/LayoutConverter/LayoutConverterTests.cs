using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Ixvoto.Tests.LayoutConverter
{
    /// <summary>
    /// Runs the layout converters as a user does (mono X.exe in a working folder holding hibernate.cfg.xml)
    /// against the SQL Server stand-in, then reads LayoutImages/LayoutObjects.
    /// </summary>
    public class LayoutConverterTests : IDisposable
    {
        private readonly string _bin = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// A GUID in the folder name keeps parallel or leftover runs apart.
        /// </summary>
        private readonly string _work = Path.Combine(Path.GetTempPath(), "layoutconverter-" + Guid.NewGuid().ToString("N"));
        private readonly string _connectionString;

        public LayoutConverterTests()
        {
            Directory.CreateDirectory(_work);
            string cfg = Path.Combine(_bin, "LayoutConverter", "hibernate.cfg.xml");
            File.Copy(cfg, Path.Combine(_work, "hibernate.cfg.xml"));
            // The text of the first element named "property" is taken as the connection string, so
            // that element must come first in the file.
            _connectionString = XDocument.Load(cfg).Descendants().First(e => e.Name.LocalName == "property").Value;
            // Both converters decode every stored image first, so each test starts from an empty image table.
            Sql("DELETE FROM LayoutImages");
        }

        // The objects left in layout 1 would be loaded with the layout that takes the id 1.
        public void Dispose()
        {
            // Only objects whose captions the tests gave the "lc-" prefix are deleted, so other
            // rows in layout 1 stay.
            Sql("DELETE FROM LayoutObjects WHERE Caption LIKE 'lc-%'");
            Sql("DELETE FROM LayoutImages");
            Directory.Delete(_work, true);
        }

        [Fact]
        public void PreConverterStoresTheFolderImagesAndLinksStaticObjects()
        {
            // The file name doubles as the object's caption, linking the image to the object.
            string name = "lc-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".png";
            string images = Directory.CreateDirectory(Path.Combine(_work, "images")).FullName;
            // A 3×2 PNG written to disk for the pre-converter to pick up.
            using (var bmp = new Bitmap(3, 2)) bmp.Save(Path.Combine(images, name), ImageFormat.Png);
            // An object of type 9 in layout 1 that names the image in its caption.
            Sql("INSERT INTO LayoutObjects (Ref_IDLayout, ObjectType, Caption, Unit) VALUES (1, 9, @p, '')", name);

            Run("Ixvoto.Renvora.LayoutConverter.PreConverter.exe", images);

            // The stored image ends up with ImageStatus 3.
            Assert.Equal(3, Convert.ToInt32(Scalar("SELECT ImageStatus FROM LayoutImages WHERE ImageName = @p", name)));
            var bytes = (byte[])Scalar("SELECT ImageBmp FROM LayoutImages WHERE ImageName = @p", name);
            // The stored bytes start with "BM", the bitmap header, so the PNG was converted before
            // storing.
            Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(bytes, 0, 2));
            // Both ids are compared as text, since the two columns may come back as different CLR
            // types.
            Assert.Equal(Scalar("SELECT ID_IMAGE FROM LayoutImages WHERE ImageName = @p", name).ToString(),
                         Scalar("SELECT ImageIndex FROM LayoutObjects WHERE Caption = @p", name).ToString());
        }

        [Fact]
        public void ConsoleDumpsTheImagesToFoldersAndUpdatesTheObjects()
        {
            byte[] png;
            using (var bmp = new Bitmap(2, 2))
            using (var ms = new MemoryStream()) { bmp.Save(ms, ImageFormat.Png); png = ms.ToArray(); }
            // Status 0 image: expected in the Buttons folder under its own name.
            Sql("INSERT INTO LayoutImages (ID_IMAGE, ImageStatus, ImageBmp, ImageName) VALUES (1, 0, @p, 'ok.png')", png);
            // Status 2 image: expected in the Dynamic folder with "_on" added to its name.
            Sql("INSERT INTO LayoutImages (ID_IMAGE, ImageStatus, ImageBmp, ImageName) VALUES (2, 2, @p, 'lamp.png')", png);
            string tag = "lc-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A type 13 object with FunctionCode 2, expected to become 3.
            Sql("INSERT INTO LayoutObjects (Ref_IDLayout, ObjectType, Caption, Unit, FunctionCode, ResourceID) VALUES (1, 13, @p, '', 2, 0)", tag);
            // A type 12 object whose ResourceID 77 is expected to be copied into Unit.
            Sql("INSERT INTO LayoutObjects (Ref_IDLayout, ObjectType, Caption, Unit, FunctionCode, ResourceID) VALUES (1, 12, @p, '', 0, 77)", tag + "t");
            string[] dirs = { "Buttons", "Static", "Dynamic" };
            foreach (string d in dirs) Directory.CreateDirectory(Path.Combine(_work, d));

            // The three folder names are passed as arguments and are relative to the working
            // folder.
            Run("Ixvoto.Renvora.LayoutConverter.Console.exe", dirs);

            Assert.True(File.Exists(Path.Combine(_work, "Buttons", "ok.png")));
            Assert.True(File.Exists(Path.Combine(_work, "Dynamic", "lamp_on.png")));
            // ImageName is rewritten to the folder-relative path with a forward slash.
            Assert.Equal("Buttons/ok.png", Scalar("SELECT ImageName FROM LayoutImages WHERE ID_IMAGE = 1"));
            Assert.Equal("Dynamic/lamp_on.png", Scalar("SELECT ImageName FROM LayoutImages WHERE ID_IMAGE = 2"));
            Assert.Equal("3", Scalar("SELECT FunctionCode FROM LayoutObjects WHERE Caption = @p", tag).ToString());
            Assert.Equal("77", Scalar("SELECT Unit FROM LayoutObjects WHERE Caption = @p", tag + "t"));
        }

        private void Run(string exe, params string[] args)
        {
            // The executable path and each argument are quoted, so paths with spaces survive.
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(_bin, exe) + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                WorkingDirectory = _work, UseShellExecute = false
            };
            using (Process p = Process.Start(info))
            {
                // A converter that hangs fails after 60 seconds instead of blocking the run.
                Assert.True(p.WaitForExit(60000));
                // Exit code 0 is required, so a converter error fails the test here rather than in
                // a later check.
                Assert.Equal(0, p.ExitCode);
            }
        }

        private object Scalar(string sql, object p = null)
        {
            using (var conn = new SqlConnection(_connectionString))
            using (var cmd = new SqlCommand(sql, conn))
            {
                if (p != null) cmd.Parameters.AddWithValue("@p", p);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        private void Sql(string sql, object p = null)
        {
            // Runs the statement through Scalar and drops the result.
            Scalar(sql, p);
        }
    }
}
