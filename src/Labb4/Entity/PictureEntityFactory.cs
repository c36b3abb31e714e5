using System.Collections.Generic;
using System.Text;
using tools;
using patterns;
using Labb4.Pooman.Game;
using Labb4.Media.Graphics;
using Microsoft.Win32;
using Labb4.Media;
using System.Windows.Forms;

namespace Labb4.Entity
{
	public sealed class PictureEntityFactory : FactoryMethod<BasicEntity>
	{
		/// <summary>
		/// Returns null when the file cannot be opened or any value is missing, so callers must
		/// check the result.
		/// </summary>
		protected override BasicEntity CreateProduct( string configFile )
		{
			BasicEntity entity = null;

			// open config file
			Config pictureEntityConfigFile = new Config();
            
			if ( Main.MainForm.ErrorCheck( pictureEntityConfigFile.Open( configFile ) ) )
			{
				// define needed values for parsing
				string pictureFile = "";
				List< int > colorMask = new List< int >();
				int entityX = 0;
				int entityY = 0;
				float entityDirection = 0.0f;
				float entityVelocity = 0.0f;
				
				// only continue if all the values were read
				if ( Main.MainForm.ErrorCheck( pictureEntityConfigFile.GetString( "picture_file", ref pictureFile ) ) &&
					 Main.MainForm.ErrorCheck( pictureEntityConfigFile.GetIntList( "color_key_mask", colorMask, false ) ) &&
					 Main.MainForm.ErrorCheck( pictureEntityConfigFile.GetInt( "entity_x", ref entityX ) ) &&
					 Main.MainForm.ErrorCheck( pictureEntityConfigFile.GetInt( "entity_y", ref entityY ) ) &&
					 Main.MainForm.ErrorCheck( pictureEntityConfigFile.GetFloat( "entity_dir", ref entityDirection ) ) &&
					 Main.MainForm.ErrorCheck( pictureEntityConfigFile.GetFloat( "entity_vel", ref entityVelocity ) ) )
				{
					// get the picture through the media manager
					Picture entityPicture = MediaManager.Instance.GetPicture( Properties.Instance.StartPath +
																			  pictureFile );

					// if picture exists then try to set color masking
					if ( colorMask.Count == 3 )
						entityPicture.SetTransparentColor( colorMask[0], colorMask[1], colorMask[2] );

					// all fine, create object
					entity = new PictureEntity( entityPicture,
												entityX, entityY,
												entityPicture.ImageData.Width, entityPicture.ImageData.Height,
												entityVelocity, entityDirection );
				}
			}
			
			return entity;
		}
		
		// not supported by this factory
		protected override BasicEntity CreateProduct()
		{
			return null;
		}
	}
}
