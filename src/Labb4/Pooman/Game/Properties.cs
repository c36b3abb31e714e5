/*
 * Holds the game-wide settings in one shared instance. Four on/off options are packed as bits in
 * one int, next to the display time for won cards and a start path worked out once at
 * construction. Each bool property tests, sets or clears its own bit of m_Flags, while Flags reads
 * or replaces all of them at once.
 */
using System;
using Labb4.Rules;
using Labb4.Media.Sfx;

namespace Labb4.Pooman.Game
{
	public sealed class Properties
	{
		#region Flags

		/// <summary>
		/// Each option owns a distinct power-of-two bit, so several combine with |; BLANK_FLAG is
		/// the value with every option off.
		/// </summary>
		public const int BLANK_FLAG = 0;
		public const int DEBUG_FLAG = 1;
		public const int OPEN_CARDS_FLAG = 2;
		public const int MUTE_AUDIO_FLAG = 4;
		public const int TOOL_TIP_FLAG = 8;

		private int m_Flags;

		private int m_DisplayTimeForWonCards;

		#endregion Flags

		#region Singleton

		private static Properties m_Instance = new Properties();

		private Properties()
		{
			m_Flags = BLANK_FLAG;
			m_DisplayTimeForWonCards = 0;

			tools.ListFileTool listFileTool = new tools.ListFileTool();
			string defaultPath = listFileTool.GetDirectoryOfFile("dat");
			// Cuts the last three characters, the length of the "dat" argument, off the directory
			// that ListFileTool returns.
			m_StartPath = defaultPath.Substring(0, defaultPath.Length - 3);
		}

		public static Properties Instance
		{
			get
			{
				return m_Instance;
			}
		}

		#endregion Singleton

		#region Start path

		private readonly string m_StartPath;

		public string StartPath
		{
			get
			{
				return m_StartPath;
			}
		}

		#endregion Start path

		#region Flags

		public bool Debug
		{
			get
			{
				return (m_Flags & DEBUG_FLAG) == DEBUG_FLAG;
			}

			set
			{
				if (value)
				{
					m_Flags = m_Flags | DEBUG_FLAG;
				}
				else
				{
					// Clearing checks the bit first, because XOR on a bit that is already clear
					// would switch the option on instead.
					if ((m_Flags & DEBUG_FLAG) == DEBUG_FLAG)
					{
						m_Flags = m_Flags ^ DEBUG_FLAG;
					}
				}
			}
		}

		public bool OpenCards
		{
			get
			{
				return (m_Flags & OPEN_CARDS_FLAG) == OPEN_CARDS_FLAG;
			}
			set
			{
				if (value)
				{
					m_Flags = m_Flags | OPEN_CARDS_FLAG;
				}
				else
				{
					if ((m_Flags & OPEN_CARDS_FLAG) == OPEN_CARDS_FLAG)
					{
						m_Flags = m_Flags ^ OPEN_CARDS_FLAG;
					}
				}
			}
		}

		public bool MuteAudio
		{
			get
			{
				return (m_Flags & MUTE_AUDIO_FLAG) == MUTE_AUDIO_FLAG;
			}
			set
			{
				if (value)
				{
					m_Flags = m_Flags | MUTE_AUDIO_FLAG;
				}
				else
				{
					if ((m_Flags & MUTE_AUDIO_FLAG) == MUTE_AUDIO_FLAG)
					{
						m_Flags = m_Flags ^ MUTE_AUDIO_FLAG;
					}
				}
			}
		}

		public bool ToolTip
		{
			get
			{
				return (m_Flags & TOOL_TIP_FLAG) == TOOL_TIP_FLAG;
			}
			set
			{
				if (value)
				{
					m_Flags = m_Flags | TOOL_TIP_FLAG;
				}
				else
				{
					if ((m_Flags & TOOL_TIP_FLAG) == TOOL_TIP_FLAG)
					{
						m_Flags = m_Flags ^ TOOL_TIP_FLAG;
					}
				}
			}
		}

		public int Flags
		{
			get
			{
				return m_Flags;
			}
			// Replaces every option at once. When the mute bit is set it also mutes FMODManager,
			// but a value without that bit leaves audio muting as it was, and the MuteAudio setter
			// never touches FMODManager.
			set
			{
				m_Flags = value;

				if ((m_Flags & MUTE_AUDIO_FLAG) == MUTE_AUDIO_FLAG)
				{
					FMODManager.Instance.Muted = true;
				}
			}
		}

		public int DisplayTimeForWonCards
		{
			get
			{
				return m_DisplayTimeForWonCards;
			}
			set
			{
				m_DisplayTimeForWonCards = value;
			}
		}

		#endregion Flags
	}
}
