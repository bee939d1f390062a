/*
 * Inserts each supported image file found directly in a directory into the image table. IDs are
 * sequential and start just above the highest existing image ID. It returns a map from each file
 * name to its assigned ID. A streamer registered for the file's extension in casesImgSave takes
 * priority. Otherwise BaseStreamer converts the file to BMP.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ixvoto.Renvora.LayoutConverter.Common;
using Ixvoto.Renvora.LayoutConverter.Common.Commands;
using System.Data.SqlClient;

namespace Ixvoto.Renvora.LayoutConverter.PreConverter
{
    public class StaticImageSaver
    {
        /// <summary>
        /// Maps an extension to its streamer. The constructor leaves this map empty, so every file
        /// currently goes through BaseStreamer.
        /// </summary>
        private IDictionary<string, IPictureStreamer> casesImgSave;
        private IList<string> casesExtensions;

        public StaticImageSaver()
        {
            casesImgSave = new Dictionary<string, IPictureStreamer>();

            casesExtensions = new List<string>();
            casesExtensions.Add(".bmp");
            casesExtensions.Add(".png");
            casesExtensions.Add(".jpg");
            casesExtensions.Add(".jpeg");
            // These are matched case-sensitively against FileInfo.Extension, so a file such as
            // "logo.PNG" is skipped.
            casesExtensions.Add(".ico");
        }
        public IDictionary<string, int> SaveImagesToDB(string imagesPath)
        {
            IDictionary<string, int> iList = new Dictionary<string, int>();

            DirectoryInfo di = new DirectoryInfo(imagesPath);

            int lastID = getLastID();

            // GetFiles is not recursive, so images in subdirectories are ignored.
            foreach (FileInfo fi in di.GetFiles())
            {
                if (casesExtensions.Contains(fi.Extension))
                {
                    byte[] image = new byte[1];
                    // The ID is taken before incrementing, and only for accepted files. For
                    // example, with lastID 8 and files a.png, notes.txt and b.jpg, the images get
                    // IDs 8 and 9.
                    int index = lastID;
                    lastID++;
                    bool casePicture = false;
                    foreach (string extension in casesImgSave.Keys)
                    {
                        if (extension == fi.Extension)
                        {
                            casePicture = true;
                            image = casesImgSave[extension].SavePicture(fi.FullName);
                        }
                    }
                    if (casePicture == false)
                    {
                        image = new PictureSavers.BaseStreamer().SavePicture(fi.FullName);
                    }
                    

                    SQLManager.ExecuteCommand(new InsertImage(index, (short)3, fi.Name, image));

                    iList.Add(fi.Name,index);
                }
            }
            
            return iList;
        }

        /// <summary>
        /// Returns one more than the highest Id among existing image rows. It returns 1 when there
        /// are no rows. For example, Ids 3 and 7 give 8.
        /// </summary>
        private int getLastID()
        {
            int index = 1;

            SqlDataReader dataReader = SQLManager.ExecuteReader(new LoadImages());
            bool hasRows = dataReader.Read();

            while (hasRows)
            {
                LayoutImage limage = new LayoutImage(dataReader);
                if (limage.Id >= index)
                {
                    index = limage.Id + 1;
                }
                
                hasRows = dataReader.Read();
            }

            dataReader.Close();

            return index;
        }
    }
}
