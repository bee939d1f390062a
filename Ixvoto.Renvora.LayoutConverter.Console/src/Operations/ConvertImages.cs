using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Ixvoto.Renvora.LayoutConverter.Common;
using Ixvoto.Renvora.LayoutConverter.Common.Commands;

namespace Ixvoto.Renvora.LayoutConverter.Console.Operations
{
	public class ConvertImages: IOperation
	{
		private string _buttonPath;
		
		private string _statPicPath;
		private string _dynPicPath;

		public ConvertImages()
		{
			_buttonPath = Params.BUTTONS_PATH;
			
			_statPicPath = Params.STATIC_PICTURES_PATH;
			_dynPicPath = Params.DYNAMIC_PICTURES_PATH;
		}

		#region IOperation Members

		/// <summary>
		/// Loads every stored image into memory, dumps each image to disk, then clears the image
		/// table and writes each image back to the database.
		/// </summary>
		public void Execute()
		{
			SqlDataReader dbReader = SQLManager.ExecuteReader(new LoadImages());
			IList<LayoutImage> layoutImages = new List<LayoutImage>();

			bool read = dbReader.Read();
			while(read)
			{
				LayoutImage image = new LayoutImage(dbReader);
				layoutImages.Add(image);
				read = dbReader.Read();
			}
			dbReader.Close();

			// Every image is dumped to disk before this delete, so a failed dump leaves the table
			// as it was.
			foreach (LayoutImage image in layoutImages)
			{
				image.DumpToFileSystem();
			}
			SQLManager.ExecuteCommand(new DeleteImages());
			foreach (LayoutImage image in layoutImages)
			{
				image.WriteToDB();
			}
		}
		
		#endregion
	}
}
