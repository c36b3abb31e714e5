/*
 * Singleton list of all players in creation order. It builds each round's turn order into a
 * PlayerSwarm, finds the single player left holding cards, and maps players to and from list
 * indexes for saving.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using tools;

using Labb4.Main;
using Labb4.Pooman.Game;

namespace Labb4.Pooman.Players
{
	public sealed class PlayerManager
	{
		static PlayerManager m_Instance = new PlayerManager();
		List<Player>       m_Players;

		private PlayerManager()
		{
			m_Players = new List<Player>();
		}

		public void AddPlayer( Player player )
		{
			if ( !m_Players.Contains( player ) )
				m_Players.Add( player );
		}

		public void RemoveAt( int index )
		{
			if ( index > -1 && index < m_Players.Count )
				m_Players.RemoveAt( index );
		}

		/// <summary>
		/// Walks the list circularly from winner, visiting each player once and adding those still
		/// holding cards. Example: with four players and the winner at index 2, the order is
		/// 2,3,0,1. An unknown winner adds no one.
		/// </summary>
		public void GetNextSwarm( Player winner, PlayerSwarm swarm )
		{
			if ( m_Players.Contains( winner ) )
			{
				int num = 0;
				int at = 0;
				bool found = false;
				while ( num != m_Players.Count )
				{
					if ( m_Players[at] == winner )
						found = true;
					if ( found )
					{
						if ( m_Players[at].CurrentHand.Cards.Count > 0 )
							swarm.AddPlayer( m_Players[at] );
						num++;
					}
					at++;
					if ( at >= m_Players.Count )
						at = 0;
				}
			}
		}

		public void ClearAllPlayersCards()
		{
			foreach ( Player player in m_Players )
			{
				player.ClearAllCards();
			}
		}

		public void SortAndPositionCards()
		{
			foreach ( Player player in m_Players )
			{
				player.CurrentHand.Cards.Sort();
				player.PositionCards();
			}
		}

		/// <summary>
		/// Returns the only player still holding cards, or null when none or several do.
		/// </summary>
		public Player GetPooman()
		{
			Player player = null;
			int num = 0;
			foreach ( Player p in m_Players )
			{
				if ( p.CurrentHand.Cards.Count > 0 )
				{
					player = p;
					num++;
				}
			}

			if ( num != 1 )
				player = null;

			return player;
		}

		#region Default Class Methods

		public static PlayerManager Instance
		{
			get { return m_Instance; }
		}

		public int Count
		{
			get { return m_Players.Count; }
		}

		/// <summary>
		/// Returns null when index is at or past Count.
		/// </summary>
		public Player this[int index]
		{
			get
			{
				Player player = null;
				if ( m_Players.Count > index )
					player = m_Players[index];
				return player;
			}
		}

		/// <summary>
		/// Returns -1 when the player is not registered.
		/// </summary>
		public int this[Player player]
		{
			get
			{
				int index = -1;
				if ( m_Players.Contains( player ) )
					index = m_Players.IndexOf( player );
				return index;
			}
		}

		#endregion Default Class Methods
	}
}
