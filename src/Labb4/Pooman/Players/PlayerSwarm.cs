/*
 * Queue of players for one round. Players are added in turn order, GetNextPlayer takes them from
 * the front, and CountAtStartOfRound remembers how many were queued. Save writes players as
 * PlayerManager indexes and Load resolves them back, so PlayerManager must hold the same players
 * in the same order.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using tools;

using Labb4.Main;

namespace Labb4.Pooman.Players
{
	public class PlayerSwarm
	{
		List<Player>  m_Players;
		int             m_NumberOfPlayersAtStartOfRound;

		public PlayerSwarm()
		{
			m_Players = new List<Player>();
		}

		public void AddPlayer( Player player )
		{
			m_Players.Add( player );
			// Tracks the size after each add, so after filling it equals the full round size;
			// removals leave it unchanged.
			m_NumberOfPlayersAtStartOfRound = m_Players.Count;
		}

		/// <summary>
		/// Removes from the front; an empty queue shows a message and returns null.
		/// </summary>
		public Player GetNextPlayer()
		{
			Player player = null;
			if ( m_Players.Count > 0 )
			{
				player = m_Players[0];
				m_Players.RemoveAt( 0 );
			}
			else
			{
				MessageBox.Show( "Oh oh.." );
			}

			return player;
		}

		public void RemovePlayer( Player player )
		{
			if ( m_Players.Contains( player ) )
			{
				m_Players.Remove( player );
			}
		}

		public void Clear()
		{
			m_Players.Clear();
			m_NumberOfPlayersAtStartOfRound = 0;
		}

		public void Save( List<string> fileContent )
		{
			fileContent.Add( "players_at_start_of_round " + m_NumberOfPlayersAtStartOfRound.ToString() );
			fileContent.Add( "players_in_swarm " + m_Players.Count.ToString() );
			int start = 0;
			foreach ( Player p in m_Players )
			{
				fileContent.Add( "swarm_player_" + start.ToString() + " " + PlayerManager.Instance[p].ToString() );
				start++;
			}
		}

		public void Load( Config config )
		{
			m_Players.Clear();
			int numPlrs = 0;
			// Reads the start count straight into the field; the player entries are read only when
			// both counts are present.
			if ( MainForm.ErrorCheck( config.GetInt( "players_at_start_of_round", ref m_NumberOfPlayersAtStartOfRound ) )
			     && MainForm.ErrorCheck( config.GetInt( "players_in_swarm", ref numPlrs ) ) )
			{
				int num = 0;
				for ( int start = 0; start < numPlrs; start++ )
				{
					if ( MainForm.ErrorCheck( config.GetInt( "swarm_player_" + start.ToString(), ref num ) ) )
					{
						m_Players.Add( PlayerManager.Instance[num] );
					}
				}
			}
		}

		#region Accessors

		public int Count
		{
			get { return m_Players.Count; }
		}

		public int CountAtStartOfRound
		{
			get { return m_NumberOfPlayersAtStartOfRound; }
		}

		#endregion Accessors
	}
}
