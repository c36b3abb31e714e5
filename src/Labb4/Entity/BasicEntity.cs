/*
 * Holds the position, size, motion and activation timing shared by drawable entities, and
 * registers each new instance with the EntityManager singleton, which updates, draws and later
 * removes it. Subclasses supply Draw and PointIsColor, and the animation hooks here do nothing. An
 * entity starts inactive and only moves or answers HasPoint once activated, either at once or
 * after a delay counted down inside Update. Die stamps the manager's current time, which the
 * manager compares with its own clock to decide when to drop the entity.
 */
using System;
using Microsoft.Win32;
using Labb4.Media.Graphics;

namespace Labb4.Entity
{
	public abstract class BasicEntity
	{
		/// <summary>
		/// Milliseconds accumulated by Update; Activate seeds it with the caller's time so a
		/// delayed activation is compared with an absolute deadline.
		/// </summary>
		protected int m_Counter;
		protected bool m_Active;
		protected float m_Xpos;
		protected float m_Ypos;
		protected readonly int m_Width;
		protected readonly int m_Height;
		protected float m_Velocity;
		protected float m_Direction;
		protected Picture m_PictureData;
		protected Control m_Controler;

		private int m_TimeToDie;
		private int m_DelayedActivationTimer;
		private bool m_DelayedActivation;

		public abstract bool PointIsColor( ref int x, ref int y );
		public abstract void Draw();

		public BasicEntity( float x, float y, int width, int height,
						    float velocity, float direction, Picture picture )
		{
			m_TimeToDie = 0;
			m_Counter = 0;
			m_DelayedActivationTimer = 0;
			m_Active = false;
			m_DelayedActivation = false;

			m_Xpos = x;
			m_Ypos = y;
			m_Width = width;
			m_Height = height;
			m_Velocity = velocity;
			m_Direction = direction;
			m_PictureData = picture;
			m_Controler = null;

			// The base constructor runs before any subclass constructor body, so the entity is
			// already in the manager's list at that point.
			EntityManager.Instance.AddEntity( this );
		}

		public void Activate()
		{
			Activate( 0 );
		}

		public void Activate( int currentTime )
		{
			m_Active = true;
			m_Counter = currentTime;
		}

		/// <summary>
		/// This leaves m_Active false. Update sets it once the counter passes currentTime + delay:
		/// Activate(1000, 500) with 16 ms updates turns active on the 32nd update, when the counter
		/// reaches 1512.
		/// </summary>
		public void Activate( int currentTime, int delay )
		{
			m_DelayedActivation = true;
			m_Counter = currentTime;
			m_DelayedActivationTimer = currentTime + delay;
		}

		public void Deactivate()
		{
			m_Active = false;
			m_DelayedActivation = false;
			m_Counter = 0;
			m_DelayedActivationTimer = 0;
		}

		public bool HasPoint( ref int x, ref int y )
		{
			// not actually taking the active state
			// of the entity into account is just paining !!
			bool anwser = false;

			if ( m_Active )
			{
				anwser = true;

				if ( x < m_Xpos )
					anwser = false;

				// Bounds include the first and last pixel, so with Xpos 10 and Width 4, x from 10
				// to 13 hits.
				if ( x > m_Xpos+m_Width-1 )
					anwser = false;

				if ( y < m_Ypos )
					anwser = false;

				if ( y > m_Ypos+m_Height-1 )
					anwser = false;
			}
			return anwser;
		}

		public virtual void AddAnimation( string name, Animation animation )
		{}

		public virtual void SelectAnimation( string name )
		{}

		public virtual void SelectAnimation( int i )
		{}

		public virtual void Die( string deathAnimation )
		{
			m_TimeToDie = EntityManager.Instance.CurrentTime;
		}

		public virtual void Update( ref int deltaTime ) 
		{
			if ( m_DelayedActivation )
			{
				m_Counter += deltaTime;

				if ( m_Counter > m_DelayedActivationTimer )
				{
					m_Active = true;
					m_DelayedActivation = false;
				}
			}

			if ( m_Active )
			{
				m_Counter += deltaTime;
				// Velocity is in units per second and deltaTime in milliseconds, with Direction in
				// radians: velocity 75, direction 0 and deltaTime 16 move x by 1.2.
				m_Xpos += (float) Math.Cos( m_Direction ) * m_Velocity * deltaTime / 1000.0f;
				m_Ypos += (float) Math.Sin( m_Direction ) * m_Velocity * deltaTime / 1000.0f;
			}
		}

		// ########## PROPERTIES ##########

		public float Xpos
		{
			get { return m_Xpos; }
			set { m_Xpos = value; }
		}

		public float Ypos
		{
			get { return m_Ypos; }
			set { m_Ypos = value; }
		}

		public int Width
		{
			get { return m_Width; }
		}

		public int Height
		{
			get { return m_Height; }
		}

		public float Velocity
		{
			get { return m_Velocity; }
			set { m_Velocity = value; }
		}

		public float Direction
		{
			get { return m_Direction; }
			set { m_Direction = value; }
		}

		public int TimeToDie
		{
			get { return m_TimeToDie; }
			set { m_TimeToDie = value; }
		}

		public Control Controler
		{
			get { return m_Controler; }
			set 
			{
				// value must not be null, because the back-reference is set on it without a check.
				m_Controler = value;
				m_Controler.Entity = this;
			}
		}

		public bool Active
		{
			get { return m_Active; }
		}
	}
}
