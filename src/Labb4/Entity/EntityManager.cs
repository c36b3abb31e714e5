using System;
using System.Collections.Generic;
using tools;

namespace Labb4.Entity
{
	/// <summary>
	/// Singleton that moves, draws and removes every registered entity, and keeps the game clock
	/// other classes read as CurrentTime.
	/// </summary>
	public sealed class EntityManager : Manager
	{
		// ################# DATA #################
		
		private static EntityManager m_Instance = new EntityManager();

		// ##### general lists #####

		private List< BasicEntity > m_Entities;
		private int m_Counter = 0;
		

		
		// ################# CODE #################
		private EntityManager() : base()
		{
			m_Entities = new List< BasicEntity >();
			
			m_Counter = 0;
		}
		
		public void AddEntity( BasicEntity entity )
		{
			m_Entities.Add( entity );
		}
		
		/// <summary>
		/// Returns the heading from the entity to the point in radians within 0 to 2 pi, matching
		/// the Cos/Sin movement in BasicEntity.
		/// </summary>
		public float GetDirection( BasicEntity entity, ref float destX, ref float destY )
		{
			float direction = 0.0f;
			
			// calculate how far from sidewards and up and down from entity
			// to get the vertices in a triangle, where the direction can
			// be calculated with the help of trigonometri.
			float myEntityX = entity.Xpos;
			float myEntityY = entity.Ypos;
			float destEntityX = destX;
			float destEntityY = destY;


			float sideways = destEntityX - myEntityX;
			float upAndDown = destEntityY - myEntityY;
			
			// check if it's possible to calibrate with division with 0
			if ( upAndDown == 0.0f )
			{
				// On the same row: pi to the left and 0 to the right or at the same point.
				if ( destEntityX < myEntityX )
					direction = (float) Math.PI;
				
				// if destEntityX > myEntityX then 0 is semi-correct, maybe
				// a call to Math.Round would work as well
			}
			else if ( sideways == 0.0f )
			{
				if ( destEntityY < myEntityY )
					direction = ( 3.0f * ( (float) Math.PI / 2.0f ) );
				
				if ( destEntityY > myEntityY )
					direction = ( (float) Math.PI / 2.0f );
			}
			else // if ( sideways != 0.0f && upAndDown != 0.0f )
			{
				direction = (float) Math.Atan( upAndDown / sideways );
				
				// fix another time to correct value in second quadrant
				if ( destEntityX < myEntityX )
					direction -= (float) Math.PI;
			}
			
			// because of the ranges in Atan direction is still possibly
			// in the wrong direction at this stage - fix this
			for ( ; direction < 0; direction += ( 2.0f * (float) Math.PI ) ) ;
			for ( ; direction > 2.0f * (float) Math.PI ; direction -= ( 2.0f * (float) Math.PI ) ) ;
			
			return direction;
		}
		
		public float GetDistance( BasicEntity entity, ref float destX, ref float destY )
		{
			float distance = 0.0f;
			
			// calculate how far from sidewards and up and down from entity
			// to get the vertices in a triangle, where the distance can
			// be calculated with the help of trigonometri.
			float myEntityX = entity.Xpos;
			float myEntityY = entity.Ypos;
			float destEntityX = destX;
			float destEntityY = destY;
			
			// just move these into another variable for more readable code
			float sideways = myEntityX - destEntityX;
			float upAndDown = myEntityY - destEntityY;
			
			distance = (float) Math.Sqrt( Math.Pow( sideways, 2 ) +
										  Math.Pow( upAndDown, 2 ) );
			
			return distance;
		}
		
		public void Clear()
		{
			m_Entities.Clear();
			m_Counter = 0;
		}
		
		protected override void DoUpdate( ref int deltaTime )
		{
            // The clock moves before entities update, so a Die() in this frame takes the new time.
            m_Counter += deltaTime;

			foreach ( BasicEntity entity in m_Entities )
			{
				entity.Update( ref deltaTime );
				entity.Draw();
			}

			// remove Die()'d objects
			bool deleteObjects = true;
			BasicEntity deleteThis = null;
			
			// Removal happens outside the foreach, since changing the list while looping over it
			// throws; one entity is removed per pass until none is due.
			for ( ; deleteObjects ; )
			{
				foreach( BasicEntity entity in m_Entities )
				{
					// Strictly less, so an entity is removed at the first frame after the one
					// where it died.
					if ( entity.TimeToDie > 0 && entity.TimeToDie < m_Counter )
						deleteThis = entity;
				}
				
				if ( deleteThis != null )
				{
					m_Entities.Remove( deleteThis );
					deleteThis = null;
				}
				else
				{
					deleteObjects = false;
				}
			}
		}

		// ############################## PROPERTIES ##############################

		public static EntityManager Instance
		{
			get { return m_Instance; }
		}
        
        public int CurrentTime
        {
            get { return m_Counter; }
        }
	}
}
