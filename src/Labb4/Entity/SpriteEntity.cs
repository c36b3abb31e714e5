/*
 * Plays frame animations cut from one sprite sheet. Named Animation objects go into a selection
 * queue, and the head of that queue is what gets shown. Update moves the head forward one frame
 * each time the inherited m_Counter passes the frame length. Draw and PointIsColor both map the
 * head's current frame to a rectangle of the sheet through GetCurrentFrame. A head marked
 * MustFinish runs to its last frame before a queued animation replaces it, and the last animation
 * left in the queue loops.
 */
using System;
using System.Collections.Generic;
using Labb4.Media.Graphics;
namespace Labb4.Entity
{
    public class SpriteEntity : BasicEntity
    {
        protected Dictionary<string, Animation> m_Animations;
        /// <summary>
        /// Numbers animations 0, 1, 2 in the order AddAnimation received them, so
        /// SelectAnimation(int) can reach them by index.
        /// </summary>
        private Dictionary<int, String> m_AnimationNumbers;
        /// <summary>
        /// Index 0 is the animation being shown; later entries wait until Update finishes the head
        /// or a selection drops it.
        /// </summary>
        private List<Animation> m_AnimationQueue;
        private readonly int m_FramesPerLine;
        private readonly int m_LinesOfFrames;
        private int m_CurrentFrame;
        private RenderManager m_RenderManager = RenderManager.Instance;
        public SpriteEntity(Picture picture, int framesPerLine, int linesOfFrames, 
            float x, float y, int width, int height, float velocity, float direction) 
            : base(x,y,width,height,velocity,direction, picture)
        {
            m_Animations = new Dictionary<string, Animation>();
            m_AnimationNumbers = new Dictionary<int, string>();
            m_AnimationQueue = new List<Animation>();
            m_FramesPerLine = framesPerLine;
            m_LinesOfFrames = linesOfFrames;
            m_CurrentFrame = 0;
        }


        public override void AddAnimation(string name, Animation animation)
        {
            m_Animations.Add(name, animation);
            // The name is added first, so a duplicate makes Dictionary.Add throw before a number
            // is handed out, keeping numbers in step with names.
            m_AnimationNumbers.Add(m_AnimationNumbers.Count, name);
        }

        /// <summary>
        /// Unknown names are ignored. Selecting the animation already at the head does nothing, so
        /// it keeps running rather than restarting; one already last in the queue is not added again.
        /// </summary>
        public override void SelectAnimation(string name)
        {
            if (m_Animations.ContainsKey(name))
            {
                // Watch out if m_AnimationQueue[0] is empty
                if (m_AnimationQueue.Count == 0)
                {
                    m_AnimationQueue.Add(m_Animations[name]);
                }
                else if (m_AnimationQueue[0] != m_Animations[name] &&
                    m_AnimationQueue[m_AnimationQueue.Count - 1] != m_Animations[name])
                {
                    m_AnimationQueue.Add(m_Animations[name]);
                    // Example: queue [walk], select jump gives [walk, jump]; walk is not
                    // MustFinish, so it is dropped and jump starts at frame 0. Had walk been
                    // MustFinish, jump would wait until Update reaches the end of walk.
                    if ((!m_AnimationQueue[0].MustFinish) && (m_AnimationQueue.Count > 1))
                    {
                        m_AnimationQueue.RemoveAt(0);
                        m_CurrentFrame = 0;
                    }
                }
            }
        }
        public override void SelectAnimation(int i)
        {
            if (m_AnimationNumbers.ContainsKey(i))
            {
                SelectAnimation(m_AnimationNumbers[i]);
            }
        }

        public override void Die(string deathAnimation)
        {
            SelectAnimation(deathAnimation);
            // The name must be registered, since this lookup throws otherwise. Dying lasts half a
            // frame less than the whole animation: frame length 100 with 6 frames gives
            // CurrentTime + 550.
            TimeToDie = EntityManager.Instance.CurrentTime + (int)(m_Animations[deathAnimation].Length * 
                (m_Animations[deathAnimation].Count - 0.5f));
        }

        public override void Update(ref int deltaTime)
        {
            base.Update(ref deltaTime);
            if (m_Active)
            {
                // Only one frame is advanced per call, and the surplus is kept by subtracting one
                // frame length: a counter of 130 against length 100 steps one frame and leaves 30.
                if ((m_AnimationQueue.Count > 0) && (m_Counter > m_AnimationQueue[0].Length))
                {
                    m_CurrentFrame++;
                    m_Counter -= m_AnimationQueue[0].Length;
                    if (m_CurrentFrame == m_AnimationQueue[0].Count)
                    {
                        // With another animation waiting, the finished head is dropped; otherwise
                        // it wraps to frame 0 and loops.
                        if (m_AnimationQueue.Count > 1)
                        {
                            m_AnimationQueue.RemoveAt(0);
                        }
                        m_CurrentFrame = 0;
                    }
                }
            }
        }

        public override bool PointIsColor(ref int x, ref int y)
        {
            System.Drawing.Rectangle currentFrame = GetCurrentFrame();
            // Converts the screen point into sheet coordinates by adding its offset from the
            // entity to the frame's corner: entity at (100, 50), point (110, 60), frame corner
            // (64, 48) gives (74, 58).
            int bitMapX = currentFrame.X + (x - (int)m_Xpos);
            int bitMapY = currentFrame.Y + (y - (int)m_Ypos);
            return m_PictureData.PointIsColor(ref bitMapX, ref bitMapY);
         }

        public override void Draw()
        {
            if ((m_Active) && (m_AnimationQueue.Count > 0))
            {
                System.Drawing.Rectangle currentFrame = GetCurrentFrame();
                System.Drawing.Rectangle target = new System.Drawing.Rectangle();
                target.X = (int)m_Xpos;
                target.Y = (int)m_Ypos;
                target.Width = m_Width;
                target.Height = m_Height;
                m_RenderManager.DrawPicture(m_PictureData, target, currentFrame);
 
            }
        }

        private System.Drawing.Rectangle GetCurrentFrame()
        {
            // The frame value is a cell index counted row by row: with 4 frames per line, frame 6
            // gives row y = 1 and column x = 2, so with 32 by 48 cells the source rectangle starts
            // at (64, 48).
            int y = m_AnimationQueue[0][m_CurrentFrame] / m_FramesPerLine;
            int x = m_AnimationQueue[0][m_CurrentFrame] - (y * m_FramesPerLine);
            System.Drawing.Rectangle currentFrame = new System.Drawing.Rectangle();
            currentFrame.X = x * m_Width;
            currentFrame.Y = y * m_Height;
            currentFrame.Width = m_Width;
            currentFrame.Height = m_Height;
            return currentFrame;
        }
    }
}
