/*
 * Holds user input in one shared instance, so one part of the program can set a value and another
 * can pick it up later. The button, click and file-command flags are latches: the getter returns
 * the stored value and resets it to false, so each press is seen by exactly one read. Mouse
 * position, status text and file name are plain values that stay until overwritten.
 */
namespace Labb4.Pooman.Misc
{
	/// <summary>
	/// One who keep track of input from the user.
	/// </summary>
	public sealed class InputManager
	{
		#region Singleton

		private static InputManager m_Instance = new InputManager();

		private InputManager()
		{
			m_PlayCardPressed = false;
			m_ChanceCardPressed = false;
			m_PickupCardsPressed = false;
			m_MouseX = 0;
			m_MouseY = 0;
			m_MouseClick = false;
			m_FileOpen = false;
			m_FileSave = false;
			m_FileNew = false;
			m_Quit = false;
			m_StatusString = "";
			m_FileName = "";
		}

		public static InputManager Instance
		{
			get
			{
				return m_Instance;
			}
		}

		#endregion Singleton

		#region Private members

		private bool m_PlayCardPressed;
		private bool m_ChanceCardPressed;
		private bool m_PickupCardsPressed;
		private int m_MouseX;
		private int m_MouseY;
		private bool m_MouseClick;
		private bool m_FileOpen;
		private bool m_FileSave;
		private bool m_FileNew;
		private bool m_Quit;
		private string m_StatusString;
		private string m_FileName;

		#endregion Private members

		#region Properties

		public bool PlayCardPressed
		{
			get
			{
				// Reading twice in a row gives the press the first time and false the second, so
				// each flag should be polled by only one consumer.
				bool value = m_PlayCardPressed;
				m_PlayCardPressed = false;
				return value;
			}
			set
			{
				m_PlayCardPressed = value;
			}
		}

		public bool ChanceCardPressed
		{
			get
			{
				bool value = m_ChanceCardPressed;
				m_ChanceCardPressed = false;
				return value;
			}
			set
			{
				m_ChanceCardPressed = value;
			}
		}

		public bool PickupCardsPressed
		{
			get
			{
				bool value = m_PickupCardsPressed;
				m_PickupCardsPressed = false;
				return value;
			}
			set
			{
				m_PickupCardsPressed = value;
			}
		}

		/// <summary>
		/// Unlike the latched flags, the mouse coordinates are not cleared when read.
		/// </summary>
		public int MouseX
		{
			get
			{
				return m_MouseX;
			}
			set
			{
				m_MouseX = value;
			}
		}

		public int MouseY
		{
			get
			{
				return m_MouseY;
			}
			set
			{
				m_MouseY = value;
			}
		}

		public bool MouseClick
		{
			get
			{
				bool value = m_MouseClick;
				m_MouseClick = false;
				return value;
			}
			set
			{
				m_MouseClick = value;
			}
		}

		/// <summary>
		/// FileOpen, FileSave, FileNew and Quit latch the same way, so each request is acted on
		/// once for each time it is set.
		/// </summary>
		public bool FileOpen
		{
			get
			{
				bool value = m_FileOpen;
				m_FileOpen = false;
				return value;
			}
			set
			{
				m_FileOpen = value;
			}
		}

		public bool FileSave
		{
			get
			{
				bool value = m_FileSave;
				m_FileSave = false;
				return value;
			}
			set
			{
				m_FileSave = value;
			}
		}

		public bool FileNew
		{
			get
			{
				bool value = m_FileNew;
				m_FileNew = false;
				return value;
			}
			set
			{
				m_FileNew = value;
			}
		}

		public bool Quit
		{
			get
			{
				bool value = m_Quit;
				m_Quit = false;
				return value;
			}
			set
			{
				m_Quit = value;
			}
		}

		public string StatusString
		{
			get
			{
				return m_StatusString;
			}
			set
			{
				m_StatusString = value;
			}
		}

		public string FileName
		{
			get
			{
				return m_FileName;
			}
			set
			{
				m_FileName = value;
			}
		}

		#endregion Properties
	}
}
