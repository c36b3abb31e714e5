/*
 * Builds a SpriteEntity from a key-value config file. It reads the sheet file, transparent colour,
 * sheet grid, start position, direction and speed, then loads the picture through MediaManager.
 * The cell size is derived from the grid, and each animation listed under numbered keys is added.
 * A failed required read returns null, while a failed animation read skips just that animation and
 * the entity is still returned.
 */
using System.Collections.Generic;
using System.Text;
using Labb4.Media.Graphics;
using Labb4.Media;
using Labb4.Main;
using Labb4.Pooman.Game;
namespace Labb4.Entity
{
    public sealed class SpriteEntityFactory : patterns.FactoryMethod<BasicEntity>
    {
        protected override BasicEntity CreateProduct(string configFile)
        {
            BasicEntity returnEntity = null;
            tools.Config configFileParser = new tools.Config();
            if (MainForm.ErrorCheck(configFileParser.Open(configFile)))
            {
                // Declaration of our variables.
                string picFile = "";
                List<int> colorKey = new List<int>();
                List<int> spriteMapInfo = new List<int>();
                int xPos = 0, yPos = 0;
                float entityDir = 0, entityVel = 0;

                // The && chain stops at the first failed read, so all seven keys must be present
                // for anything to be built.
                if (MainForm.ErrorCheck(configFileParser.GetString("spritemap_file", ref picFile))
                    && MainForm.ErrorCheck(configFileParser.GetIntList("color_key_mask", colorKey, false))
                    && MainForm.ErrorCheck(configFileParser.GetIntList("spritemap_dimensions", spriteMapInfo, false))
                    && MainForm.ErrorCheck(configFileParser.GetInt("entity_x", ref xPos))
                    && MainForm.ErrorCheck(configFileParser.GetInt("entity_y", ref yPos))
                    && MainForm.ErrorCheck(configFileParser.GetFloat("entity_dir", ref entityDir))
                    && MainForm.ErrorCheck(configFileParser.GetFloat("entity_vel", ref entityVel)))
                {
                    Picture entityPicture = MediaManager.Instance.GetPicture(Properties.Instance.StartPath + picFile);
                    // The colour key is applied only when exactly three values are given; any
                    // other count leaves the picture without one.
                    if (colorKey.Count == 3)
                    {
                        entityPicture.SetTransparentColor(colorKey[0], colorKey[1], colorKey[2]);
                    }
                    if (spriteMapInfo.Count == 2)
                    {
                        // spritemap_dimensions holds frames per line, then lines of frames. Cell
                        // size is the image size divided by these, so a 256 by 192 image with 4
                        // and 4 gives 64 by 48 cells.
                        returnEntity = new SpriteEntity(entityPicture, spriteMapInfo[0], spriteMapInfo[1], xPos, yPos,
                        entityPicture.ImageData.Width / spriteMapInfo[0], entityPicture.ImageData.Height / spriteMapInfo[1],
                        entityVel, entityDir);

                        int numberOfAnimations = 0;
                        // Without sprite_animations the entity has no animations, so its queue
                        // stays empty and Draw shows nothing.
                        if (MainForm.ErrorCheck(configFileParser.GetInt("sprite_animations", ref numberOfAnimations)))
                        {
                            string animationName = "animation_";
                            string animationNameExt = "_name";
                            string animationLengthExt = "_framelength";
                            string animationFramesExt = "_frames";
                            string animationMustFinishExt = "_mustfinish";
                            string name = "";
                            int length = 0;
                            List<int> animationFrames = new List<int>();
                            bool mustFinish = false;
                            for (int i = 0; i < numberOfAnimations; i++)
                            {
                                // Keys take the form animation_<i>_name, _framelength, _frames and
                                // _mustfinish. An entry missing any of them is skipped. Numbers
                                // for SelectAnimation(int) follow the order of successful adds, so
                                // a skipped index shifts later numbers down.
                                if (MainForm.ErrorCheck(configFileParser.GetString(animationName + i.ToString() + animationNameExt, ref name))
                                    && MainForm.ErrorCheck(configFileParser.GetInt(animationName + i.ToString() + animationLengthExt, ref length))
                                    && MainForm.ErrorCheck(configFileParser.GetIntList(animationName + i.ToString() + animationFramesExt, animationFrames, false))
                                    && MainForm.ErrorCheck(configFileParser.GetBool(animationName + i.ToString() + animationMustFinishExt, ref mustFinish)))
                                {
                                    Animation animation = new Animation(length, mustFinish);
                                    foreach (int frame in animationFrames)
                                    {
                                        // Frames keep their list order; each value is a sheet cell
                                        // index as GetCurrentFrame reads it.
                                        animation.AddFrame(frame);
                                    }
                                    returnEntity.AddAnimation(name, animation);
                                }
                            }
                        }
                    }
                }
            }
            return returnEntity;
        }
        /// <summary>
        /// Only the config-file form builds anything; the parameterless form always yields null.
        /// </summary>
        protected override BasicEntity CreateProduct()
        {
            return null;
        }
    }
}
