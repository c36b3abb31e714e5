/*
 * Runs a card game in one fixed-size window: the form sets up a group of singleton managers, reads
 * the saved settings, and starts a game loop on a separate thread when the form loads. Each pass
 * of the loop reads the clock, acts on pending File menu requests, clears the screen, updates
 * every manager in a fixed order, and shows the status text. UI events never act on the game
 * directly; they only set flags and values on the shared InputManager, which the loop reads.
 * Closing the form while the loop runs is postponed until the loop ends, and then every manager is
 * torn down.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Labb4.Event;
using Labb4.Entity;
using Labb4.Media;
using Labb4.Media.Graphics;
using Labb4.Media.Sfx;
using Labb4.Pooman.Game;
using Labb4.Pooman.Misc;
using tools;

namespace Labb4.Main {
	/// <summary>
	/// Main form of the Pooman game.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form {
		#region Fields
		/// <summary>
		/// Every manager is a process-wide singleton; these fields only keep references to the
		/// shared instances.
		/// </summary>
		private MediaManager m_MediaManager = MediaManager.Instance;
		private RenderManager m_RenderManager = RenderManager.Instance;
		private EntityManager m_EntityManager = EntityManager.Instance;
		private ControlManager m_ControlerManager = ControlManager.Instance;
		private EventManager m_EventManager = EventManager.Instance;
		private Labb4.Event.EventHandler m_EventHandler = Labb4.Event.EventHandler.Instance;
		private FMODManager m_FMODManager = FMODManager.Instance;
		private TimeManager m_TimeManager = TimeManager.Instance;
		private InputManager m_InputManager = InputManager.Instance;
		private Properties m_Settings = Properties.Instance;
		
		/// <summary>
		/// The order of entries sets both the per-frame update order and the order of teardown in
		/// the loop.
		/// </summary>
		private List<IManager> m_Managers;
		/// <summary>
		/// The shared buffer context, used to allocate a back buffer each time the render target is
		/// rebuilt.
		/// </summary>
		private BufferedGraphicsContext m_BufferedGraphics;
		private PoomanMain m_PoomanMain;
		/// <summary>
		/// True only while RunPoo is looping; ClosingDown and the File New menu item check it.
		/// </summary>
		private bool m_Running;
		private string m_ToolTipString;
		/// <summary>
		/// The last anchor point used to show the tooltip; (0,0) means no tooltip is showing.
		/// </summary>
		private Point m_ToolTipLocation;
		#endregion

		#region Methods
		public MainForm() {
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

			m_Managers = new List<IManager>();
			m_BufferedGraphics = BufferedGraphicsManager.Current;

			// The render manager gets its graphics and back buffer before it or any other manager
			// is initialized.
			UpdateRenderManager(null, null);
			m_RenderManager.Initialize();
			m_MediaManager.Initialize();
			m_ControlerManager.Initialize();
			m_EventManager.Initialize();
			m_FMODManager.Initialize();
			m_EntityManager.Initialize();
			m_TimeManager.Initialize();
			m_EventHandler.Initialize();
			
			// Settings are loaded after the managers are initialized and before the game object is
			// created.
			InitSettings();
			m_PoomanMain = new PoomanMain();
			m_PoomanMain.Initialize();
			m_Running = false;
			m_ToolTipString = "";
			m_ToolTipLocation = new Point(0, 0);

			// The game object goes first and the render manager last, so each frame draws the
			// state after all updates.
			m_Managers.Add(m_PoomanMain);
			m_Managers.Add(m_EventHandler);
			m_Managers.Add(m_EventManager);
			m_Managers.Add(m_ControlerManager);
			m_Managers.Add(m_EntityManager);
			m_Managers.Add(m_FMODManager);
			m_Managers.Add(m_RenderManager);
		}

		[STAThread]
		public static void Main(string[] args) {
			// Debug output goes to Output.txt in the current working directory; the listener is
			// closed once Application.Run returns after the form closes.
			TextWriterTraceListener myListener = new TextWriterTraceListener( File.CreateText("Output.txt") );
			Debug.Listeners.Add(myListener);
			
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
			myListener.Close();
		}

		/// <summary>
		/// Runs until InputManager.Quit is set; it is started on its own thread from OnLoad.
		/// </summary>
		public void RunPoo() {
			m_Running = true;

			// Times are whole milliseconds from the wall clock. For example, last = 1000 and
			// current = 1020 give deltaTime = 20.
			long last = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
			long current = 0;
			int deltaTime = 0;

			while( !m_InputManager.Quit ) {
				current = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
				// checked makes a gap too large for an int throw an OverflowException rather than
				// wrap around.
				deltaTime = checked((int)(current - last));

				// deltaTime is passed by ref, and the managers are then given GameDeltaTime, not
				// the raw clock gap.
				m_TimeManager.Update(ref deltaTime);
				CheckTheMenu();
				// The status text is cleared every frame, so the label shows only what was written
				// during this pass.
				m_InputManager.StatusString = "";

				m_RenderManager.CLS();

				deltaTime = m_TimeManager.GameDeltaTime;
				Update( ref deltaTime );

				last = current;

				try {
					TheStatusLabel.Text = m_InputManager.StatusString;
				} catch( Exception ) {}

				// This pause holds the loop to at most about 50 passes a second, fewer when the
				// frame work takes time.
				Thread.Sleep(20);
			}
			// m_Running is cleared before Application.Exit, so ClosingDown no longer cancels the
			// close it triggers.
			m_Running = false;

			Application.Exit();
		}

		/// <summary>
		/// Returns true on success; on failure it shows the result's text and header, asks the
		/// application to exit, and returns false.
		/// </summary>
		public static bool ErrorCheck(ToolsResult result) {
			bool ret = true;
			if( result.Failed ) {
				ret = false;
				MessageBox.Show( result.Result, result.Header );
				Application.Exit();
			}
			return ret;
		}
		#endregion

		#region Event handlers
		/// <summary>
		/// Also wired to ResizeEnd, so the back buffer is reallocated to match the current
		/// DisplayRectangle; the constructor calls it with null arguments.
		/// </summary>
		protected void UpdateRenderManager(object sender, EventArgs e) {
			Graphics theGraphics = this.CreateGraphics();
			BufferedGraphics bufferedGraphics = m_BufferedGraphics.Allocate(theGraphics, this.DisplayRectangle);
			
			m_RenderManager.SetGraphics(theGraphics, bufferedGraphics);
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			m_InputManager.MouseX = e.X;
			m_InputManager.MouseY = e.Y;
		}

		/// <summary>
		/// Replaces the mouse position with the button's top-right corner in form coordinates. For
		/// ButtonPlay at (688,541) and width 90 this gives (778,541), and the balloon shows at
		/// (788,571).
		/// </summary>
		protected void OnMouseMoveOverButton(object sender, MouseEventArgs e) {
			if( m_Settings.ToolTip ) {
				int x, y;
				Point now;
				x = ((Button)sender).Location.X + ((Button)sender).Width;
				y = ((Button)sender).Location.Y;
	
	
				m_InputManager.MouseX = x;
				m_InputManager.MouseY = y;
	
				now = new Point( x , y );
				// The tooltip is shown again only when the anchor changes, so moving within one
				// button does not show it over and over.
				if( !now.Equals( m_ToolTipLocation ) ) {
					m_ToolTipLocation = now;
	
					TheToolTip.Show(m_ToolTipString, this, m_InputManager.MouseX + 10, m_InputManager.MouseY + 30);
				}
			}
		}

		protected override void OnMouseClick(MouseEventArgs e) {
			base.OnMouseClick(e);

			// The button's name is compared as text; "Left" matches MouseButtons.Left.
			if( e.Button.ToString().Equals("Left") ) {
				m_InputManager.MouseClick = true;
			}
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			Thread thread = new Thread(new ThreadStart(RunPoo));
			thread.Start();
		}

		protected void ClosingDown(object sender, FormClosingEventArgs e) {
			if( m_Running ) {
				m_InputManager.Quit = true;
				e.Cancel = true;
			}
		}

		protected void TearAllDown(object sender, FormClosedEventArgs e) {
			m_TimeManager.TearDown();
			m_MediaManager.TearDown();
			m_PoomanMain.TearDown();
			foreach( IManager manager in m_Managers ) {
				manager.TearDown();
			}
		}

		/// <summary>
		/// Only records which button was pressed in the InputManager flags; no game action happens
		/// here.
		/// </summary>
		protected void Buttons(object sender, MouseEventArgs e) {
			if( e.Button.ToString().Equals("Left") ) {
				if( sender == ButtonPlay ) {
					m_InputManager.PlayCardPressed = true;
				}
				if( sender == ButtonChance ) {
					m_InputManager.ChanceCardPressed = true;
				}
				if( sender == ButtonPickup ) {
					m_InputManager.PickupCardsPressed = true;
				}
			}
		}

		protected void MenuEventHandler(object sender, EventArgs e) {
			if( sender == FileNew ) {
				// While the loop runs, a new game is only requested through a flag; otherwise the
				// loop is started from here.
				if( m_Running ) {
					m_InputManager.FileNew = true;
				} else {
					RunPoo();
				}
			}

			if( sender == FileOpen ) {
				OpenFileDialog dialog = new OpenFileDialog();
				dialog.Filter = "Pooman game files (*.pgf)|*.pgf";
				dialog.Title = "Select a Pooman Game File to load!";
				// A load request is made only if a file was picked and it exists. A save needs
				// only a chosen name.
				if( dialog.ShowDialog(this) != DialogResult.Cancel && 
				    File.Exists( dialog.FileName ) ) {
	
					m_InputManager.FileName = dialog.FileName;
					m_InputManager.FileOpen = true;
				}
			}
			if( sender == FileSave ) {
				SaveFileDialog dialog = new SaveFileDialog();
				dialog.Filter = "Pooman game files (*.pgf)|*.pgf";
				dialog.Title = "Save your current game!";
				if( dialog.ShowDialog(this) != DialogResult.Cancel ) {
					m_InputManager.FileName = dialog.FileName;
					m_InputManager.FileSave = true;
				}
			}
			if( sender == FileSettings ) {
				SettingsForm form = new SettingsForm();
				form.Show();
			}
			if( sender == FileExit ) {
				m_InputManager.Quit = true;
			}
			if( sender == HelpHelp ) {
				// StartPath is joined directly to the relative path, so it must end with a path
				// separator.
				Process.Start( m_Settings.StartPath + @"resources\help\POOMAN.HLP" );
			}
			if( sender == HelpAbout ) {
				MessageBox.Show("                        Pooman version 1.0, created by Sam Doe\n" +
				                "     Based on a traditional Swedish card game, best played by three players     \n" +
				                "                 For help, press F1, or choose Help from the Help menu\n" +
				                "\n" +
				                "                            Developed in SharpDevelop 2006/2007",
			                @"About Pooman");
			}
		}

		protected void ToolTipActivate(object sender, EventArgs e) {
			if( sender == ButtonChance ) {
				m_ToolTipString = "Click to play the top card in the deck, on\n" +
				                  "chance. Might be good, might be bad. Only\n" +
				                  "works in phase 1";
			}
			if( sender == ButtonPlay ) {
				m_ToolTipString = @"Click to play the cards you have selected.";
			}
			if( sender == ButtonPickup ) {
				m_ToolTipString = "Click to pick up the bottom most card(s).\n" +
				                  "Only works in phase 2.";
			}
		}

		/// <summary>
		/// Resetting the anchor to (0,0) lets the tooltip show again when the pointer comes back
		/// onto a button.
		/// </summary>
		protected void ToolTipDeactivate(object sender, EventArgs e) {
			TheToolTip.Hide(this);
			m_ToolTipLocation = new Point(0, 0);
		}
		#endregion

		#region Private stuff
		protected void InitSettings() {
			Config settings = new Config();

			// Each ErrorCheck failure shows a message and asks the application to exit. Because &&
			// stops at the first failure, no Properties value changes unless all five keys are
			// read.
			if( ErrorCheck( settings.Open( m_Settings.StartPath + @"resources\configfiles\settings.txt" ) ) ) {
				bool debug = false;
				bool openCards = false;
				bool muteAudio = false;
				bool helpBubbles = false;
				int time = 0;
				if( ErrorCheck( settings.GetBool( "debug", ref debug ) ) &&
				    ErrorCheck( settings.GetBool( "open_cards", ref openCards ) ) &&
				    ErrorCheck( settings.GetBool( "mute_audio", ref muteAudio ) ) &&
				    ErrorCheck( settings.GetBool( "help_bubbles", ref helpBubbles ) ) &&
				    ErrorCheck( settings.GetInt( "display_time", ref time ) ) ) {

					Properties.Instance.Debug = debug;
					Properties.Instance.DisplayTimeForWonCards = time;
					Properties.Instance.MuteAudio = muteAudio;
					Properties.Instance.OpenCards = openCards;
					Properties.Instance.ToolTip = helpBubbles;
				}
			}
		}

		/// <summary>
		/// Calls every manager in m_Managers order, passing the same ref deltaTime to each.
		/// </summary>
		private void Update(ref int deltaTime) {
			foreach( IManager manager in m_Managers ) {
				manager.Update( ref deltaTime );
			}
		}

		/// <summary>
		/// Called once per frame before the update, on the loop thread; it handles open, then save,
		/// then new game.
		/// </summary>
		private void CheckTheMenu() {
			if( m_InputManager.FileOpen ) {
				m_PoomanMain.ResetGame( m_InputManager.FileName );
			}

			if( m_InputManager.FileSave ) {
				m_PoomanMain.SaveGame( m_InputManager.FileName );
			}

			if( m_InputManager.FileNew ) {
				m_PoomanMain.ResetGame();
			}
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private System.Windows.Forms.Button ButtonPickup;
		private System.Windows.Forms.ToolStripStatusLabel TheStatusLabel;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolTip TheToolTip;
		private System.Windows.Forms.Button ButtonPlay;
		private System.Windows.Forms.Button ButtonChance;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem FileSettings;
		private System.Windows.Forms.ToolStripMenuItem HelpAbout;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem HelpHelp;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem FileExit;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem FileSave;
		private System.Windows.Forms.ToolStripMenuItem FileOpen;
		private System.Windows.Forms.ToolStripMenuItem FileNew;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.ComponentModel.IContainer components;
		
		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.ButtonPlay = new System.Windows.Forms.Button();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.FileNew = new System.Windows.Forms.ToolStripMenuItem();
			this.FileOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.FileSave = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.FileSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.FileExit = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.HelpAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.ButtonChance = new System.Windows.Forms.Button();
			this.TheToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.TheStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.ButtonPickup = new System.Windows.Forms.Button();
			this.menuStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonPlay
			// 
			this.ButtonPlay.BackColor = System.Drawing.SystemColors.Control;
			this.ButtonPlay.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.ButtonPlay.Location = new System.Drawing.Point(688, 541);
			this.ButtonPlay.Name = "ButtonPlay";
			this.ButtonPlay.Size = new System.Drawing.Size(90, 31);
			this.ButtonPlay.TabIndex = 0;
			this.ButtonPlay.Text = "Play Cards";
			this.ButtonPlay.UseVisualStyleBackColor = false;
			this.ButtonPlay.MouseLeave += new System.EventHandler(this.ToolTipDeactivate);
			this.ButtonPlay.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMoveOverButton);
			this.ButtonPlay.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Buttons);
			this.ButtonPlay.MouseEnter += new System.EventHandler(this.ToolTipActivate);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.fileToolStripMenuItem,
									this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(790, 27);
			this.menuStrip1.TabIndex = 1;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.FileNew,
									this.FileOpen,
									this.FileSave,
									this.toolStripSeparator1,
									this.FileSettings,
									this.toolStripSeparator3,
									this.FileExit});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(46, 23);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// FileNew
			// 
			this.FileNew.Name = "FileNew";
			this.FileNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.FileNew.Size = new System.Drawing.Size(182, 24);
			this.FileNew.Text = "New";
			this.FileNew.Click += new System.EventHandler(this.MenuEventHandler);
			// 
			// FileOpen
			// 
			this.FileOpen.Name = "FileOpen";
			this.FileOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.FileOpen.Size = new System.Drawing.Size(182, 24);
			this.FileOpen.Text = "Open";
			this.FileOpen.Click += new System.EventHandler(this.MenuEventHandler);
			// 
			// FileSave
			// 
			this.FileSave.Name = "FileSave";
			this.FileSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.FileSave.Size = new System.Drawing.Size(182, 24);
			this.FileSave.Text = "Save";
			this.FileSave.Click += new System.EventHandler(this.MenuEventHandler);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(179, 6);
			// 
			// FileSettings
			// 
			this.FileSettings.Name = "FileSettings";
			this.FileSettings.Size = new System.Drawing.Size(182, 24);
			this.FileSettings.Text = "Settings";
			this.FileSettings.Click += new System.EventHandler(this.MenuEventHandler);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(179, 6);
			// 
			// FileExit
			// 
			this.FileExit.Name = "FileExit";
			this.FileExit.Size = new System.Drawing.Size(182, 24);
			this.FileExit.Text = "Exit";
			this.FileExit.Click += new System.EventHandler(this.MenuEventHandler);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.HelpHelp,
									this.toolStripSeparator2,
									this.HelpAbout});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(53, 23);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// HelpHelp
			// 
			this.HelpHelp.Name = "HelpHelp";
			this.HelpHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.HelpHelp.Size = new System.Drawing.Size(148, 24);
			this.HelpHelp.Text = "Help";
			this.HelpHelp.Click += new System.EventHandler(this.MenuEventHandler);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(145, 6);
			// 
			// HelpAbout
			// 
			this.HelpAbout.Name = "HelpAbout";
			this.HelpAbout.Size = new System.Drawing.Size(148, 24);
			this.HelpAbout.Text = "About";
			this.HelpAbout.Click += new System.EventHandler(this.MenuEventHandler);
			// 
			// ButtonChance
			// 
			this.ButtonChance.Location = new System.Drawing.Point(688, 468);
			this.ButtonChance.Name = "ButtonChance";
			this.ButtonChance.Size = new System.Drawing.Size(90, 31);
			this.ButtonChance.TabIndex = 2;
			this.ButtonChance.Text = "Chance";
			this.ButtonChance.UseVisualStyleBackColor = true;
			this.ButtonChance.MouseLeave += new System.EventHandler(this.ToolTipDeactivate);
			this.ButtonChance.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMoveOverButton);
			this.ButtonChance.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Buttons);
			this.ButtonChance.MouseEnter += new System.EventHandler(this.ToolTipActivate);
			// 
			// TheToolTip
			// 
			this.TheToolTip.IsBalloon = true;
			this.TheToolTip.StripAmpersands = true;
			this.TheToolTip.ToolTipTitle = "Pooman interactive help";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.TheStatusLabel});
			this.statusStrip1.Location = new System.Drawing.Point(0, 575);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(790, 22);
			this.statusStrip1.TabIndex = 3;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// TheStatusLabel
			// 
			this.TheStatusLabel.Name = "TheStatusLabel";
			this.TheStatusLabel.Size = new System.Drawing.Size(0, 17);
			// 
			// ButtonPickup
			// 
			this.ButtonPickup.Location = new System.Drawing.Point(688, 505);
			this.ButtonPickup.Name = "ButtonPickup";
			this.ButtonPickup.Size = new System.Drawing.Size(90, 31);
			this.ButtonPickup.TabIndex = 4;
			this.ButtonPickup.Text = "Pick up Cards";
			this.ButtonPickup.UseVisualStyleBackColor = true;
			this.ButtonPickup.MouseLeave += new System.EventHandler(this.ToolTipDeactivate);
			this.ButtonPickup.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMoveOverButton);
			this.ButtonPickup.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Buttons);
			this.ButtonPickup.MouseEnter += new System.EventHandler(this.ToolTipActivate);
			// 
			// MainForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(790, 597);
			this.Controls.Add(this.ButtonPickup);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.ButtonChance);
			this.Controls.Add(this.ButtonPlay);
			this.Controls.Add(this.menuStrip1);
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.DoubleBuffered = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(800, 630);
			this.MinimumSize = new System.Drawing.Size(800, 630);
			this.Name = "MainForm";
			this.Text = "Pooman";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TearAllDown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ClosingDown);
			this.ResizeEnd += new System.EventHandler(this.UpdateRenderManager);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
