/*
 * Singleton that holds the controls and drives them on each update. The player-one PoomanControl
 * is kept apart and only has UpdateEntity called, while every other registered control gets
 * UpdateAI and then UpdateEntity.
 */
using System;
using System.Collections.Generic;
using tools;
using Labb4.Pooman.Players;

namespace Labb4.Entity
{
	public sealed class ControlManager : Manager
	{
		// ################# DATA #################
		private static ControlManager m_Instance = new ControlManager();
		
		
		// Player1Controls
		private PoomanControl m_Player1Control;
		
		// List of pointers to entity controls
		private List<Control> m_Controls;




		// ################# CODE #################
		private ControlManager() : base()
		{
			m_Controls = new List<Control>();
			m_Player1Control = null;
		}

        
		
		// ########## PUBLIC ##########
		
		public void AddControl( Control control )
		{
			// PoomanControl is treated a little special in this
			// particular implementation of the game POOMAN
			if ( !( control is PoomanControl ) )
				m_Controls.Add( control );
		}
		
		/// <summary>
		/// Needed because AddControl drops PoomanControl instances, so this is how the player
		/// control gets updated; a later call replaces the earlier control.
		/// </summary>
		public void SetPlayer1Control( PoomanControl control )
		{
			m_Player1Control = control;
		}
		
		/// <summary>
		/// The player-one control is kept, so it is still updated after a clear.
		/// </summary>
		public void Clear()
		{
			m_Controls.Clear();
		}

		
		public void RemoveControl( Control control )
		{
			if ( m_Controls.Contains( control ) )
				m_Controls.Remove( control );
		}
		
		
		
		
		
		protected override void DoUpdate( ref int deltaTime )
		{
			// update player1 control first
			if ( m_Player1Control != null )
				m_Player1Control.UpdateEntity( ref deltaTime );
				
			// The list must not change during this loop, because adding or removing a control here
			// makes the foreach enumerator throw.
			foreach( Control control in m_Controls )
			{
				control.UpdateAI( ref deltaTime );
				control.UpdateEntity( ref deltaTime );
			}
		}

		// ################ PROPERTIES ################

		public static ControlManager Instance
		{
			get { return m_Instance; }
		}
	}
}
