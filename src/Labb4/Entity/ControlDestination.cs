using System;
using System.Collections.Generic;

namespace Labb4.Entity
{
	/// <summary>
	/// Follows a queue of waypoints in order, each with its own speed, stopping when the queue is
	/// empty.
	/// </summary>
	public class ControlDestination : Control
	{
		private class Destination
		{
			// ################# DATA #################

			private float m_X;
			private float m_Y;
			private float m_Speed;

            
			
			// ################# CODE #################

			public Destination( float x, float y, float speed )
			{
				m_X = x;
				m_Y = y;
				m_Speed = speed;
			}
			
			// ################ PROPERTIES ################
			
			public float X
			{
				get{ return m_X; }
			}
			
			public float Y
			{
				get{ return m_Y; }
			}
			
			public float Speed
			{
				get{ return m_Speed; }
			}
		}
		
		// ################# DATA #################
		
		private List<Destination> m_Destinations;
		private EntityManager m_EntityManager;
        
		/// <summary>
		/// These record on which side of the entity the current waypoint lay when it was chosen, so
		/// crossing it can be detected.
		/// </summary>
		private bool m_DestinationXisGreater;
		private bool m_DestinationYisGreater;
		
		private bool m_FirstDestinationFound;
        private float m_CurrentDestinationX;
		private float m_CurrentDestinationY;
		private float m_CurrentDestinationSpeed;

        
        
        
		
		// ################# CODE #################
		
		public ControlDestination() : base()
		{
			m_Destinations       = new List<Destination>();
			m_EntityManager		  = EntityManager.Instance;
            
			m_DestinationXisGreater = false;
			m_DestinationYisGreater = false;
            
			m_FirstDestinationFound = false;
			m_CurrentDestinationX      = 0.0f;
			m_CurrentDestinationY      = 0.0f;
			m_CurrentDestinationSpeed  = 0.0f;

            
		}
		
		public void RemoveAllDestinations()
		{
            m_Destinations.Clear();
            m_FirstDestinationFound = false;
        }
	
        public override void AddDestination( int x, int y, float speed )
		{
			int entityCurrentX = 0;
			int entityCurrentY = 0;

			// Without an entity the catch leaves 0,0 as the start point for the side test.
			try
			{
				entityCurrentX = (int) m_Entity.Xpos;
				entityCurrentY = (int) m_Entity.Ypos;
			}
			catch( Exception )
			{
				// do nothing, just ignore the errors
			}
			
			// added first destination
			if ( !m_FirstDestinationFound )
			{
				// Only the first waypoint sets the current target; later ones wait in the list
				// until earlier ones are reached.
				m_DestinationXisGreater = x > entityCurrentX || x == entityCurrentX;
				m_DestinationYisGreater = y > entityCurrentY || y == entityCurrentY;

                m_CurrentDestinationX = x;
				m_CurrentDestinationY = y;
                m_CurrentDestinationSpeed = speed;

                m_FirstDestinationFound = true;
			}
			
			m_Destinations.Add( new Destination( x, y, speed ) );
		}
	
		public override void UpdateAI( ref int deltaTime )
		{
			if ( m_Entity.Active )
			{
				// Velocity is zeroed every frame so an entity with no waypoints left stands still.
				m_Entity.Velocity = 0.0f;
	
				if ( m_Destinations.Count > 0 )
				{
					// check if the destination X and Y has been reached
					if ( m_Entity.Xpos > m_CurrentDestinationX == m_DestinationXisGreater ||
						 m_Entity.Ypos > m_CurrentDestinationY == m_DestinationYisGreater )
					{
						// round off the error
						m_Entity.Xpos = m_CurrentDestinationX;
						m_Entity.Ypos = m_CurrentDestinationY;
						
						// remove the destination that has been reached
						m_Destinations.RemoveAt( 0 );
						if ( m_Destinations.Count > 0 )
						{
							m_CurrentDestinationX = m_Destinations[ 0 ].X;
							m_CurrentDestinationY = m_Destinations[ 0 ].Y;
							m_CurrentDestinationSpeed = m_Destinations[ 0 ].Speed;

                            // see if the new destination X is to the right or left of this one
                            m_DestinationXisGreater = m_CurrentDestinationX > m_Entity.Xpos || m_CurrentDestinationX == m_Entity.Xpos;

                            // see if the new destination Y is above or below of this one
                            m_DestinationYisGreater = m_CurrentDestinationY > m_Entity.Ypos || m_CurrentDestinationY == m_Entity.Ypos;
						}
						else
						{
							// Lets the next AddDestination become the current target again.
							m_FirstDestinationFound = false;
						}
					}
				}

				// set the new direction and velocity if there is more destinations left
				if ( m_Destinations.Count > 0 )
				{
					m_Entity.Direction = m_EntityManager.GetDirection( m_Entity, ref m_CurrentDestinationX, ref m_CurrentDestinationY );
					m_Entity.Velocity = m_CurrentDestinationSpeed;
				}
			}
		}
	}
}
