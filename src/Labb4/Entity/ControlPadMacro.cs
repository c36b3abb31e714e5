/*
 * Replays a scripted sequence of pad presses read from a config file and feeds them to the
 * inherited ControlPad. The constructor can load turn and speed tuning, then builds a list of
 * KeyCommand objects. UpdateAI advances a private clock while the entity is active and runs the
 * first pending command once its time has passed, and the inherited UpdateEntity then turns the
 * resulting flags into movement.
 */
using System.Collections.Generic;
using System.Text;

namespace Labb4.Entity
{
	public class ControlPadMacro : ControlPad
	{
		// ################# DATA #################

		private List< KeyCommand > m_Macro;
		/// <summary>
		/// Milliseconds elapsed while the entity was active; it starts at the default 0 and is
		/// never reset.
		/// </summary>
		private int m_Counter;



		// ################# CODE #################

		public ControlPadMacro( string configFile )
		{
			m_Macro = new List< KeyCommand >();
			
			tools.Config confFile = new tools.Config();
			
			// check if there was a config file to read
			if ( Main.MainForm.ErrorCheck( confFile.Open( configFile ) ) )
			{
				bool doTurnSpecs = false;
				bool doSpeedSpecs = false;
				int numOfMacros = 0;
				
				// only continue if all the general settings were read
				if ( Main.MainForm.ErrorCheck( confFile.GetBool( "turn_specs", ref doTurnSpecs ) ) &&
					 Main.MainForm.ErrorCheck( confFile.GetBool( "speed_specs", ref doSpeedSpecs ) ) &&
					 Main.MainForm.ErrorCheck( confFile.GetInt( "key_macros", ref numOfMacros ) ) )
				{
					// turn specifics
					if ( doTurnSpecs )
					{
						// Speed settings are read only inside this branch, so speed_specs has no
						// effect unless turn_specs is also true.
						float softTurn = 0.0f;
						float mediumTurn = 0.0f;
						float hardTurn = 0.0f;
						
						// read errors are reported, the values are used anyway
						Main.MainForm.ErrorCheck( confFile.GetFloat( "turn_soft", ref softTurn ) );
						Main.MainForm.ErrorCheck( confFile.GetFloat( "turn_medium", ref mediumTurn ) );
						Main.MainForm.ErrorCheck( confFile.GetFloat( "turn_hard", ref hardTurn ) );
						
						// speed specifics
						if ( doSpeedSpecs )
						{
							float standardSpeed = 0.0f;
							float speedIncrease = 0.0f;
							float acceleration = 0.0f;
							
							Main.MainForm.ErrorCheck( confFile.GetFloat( "speed_standard", ref standardSpeed ) );
							Main.MainForm.ErrorCheck( confFile.GetFloat( "speed_increase", ref speedIncrease ) );
							Main.MainForm.ErrorCheck( confFile.GetFloat( "speed_acceleration", ref acceleration ) );
							
							SetSpecifics( softTurn, mediumTurn, hardTurn, standardSpeed, speedIncrease, acceleration );
						}
						else // if doSpeedSpecs is false
						{
							// read turn specifics
							SetSpecifics( softTurn, mediumTurn, hardTurn );
						}
					}
					
					// key macro reading
					string macroPart1 = KeyCommand.ParamPart1;
					string macroPart2A = KeyCommand.ParamPart2A;
					string macroPart2B = KeyCommand.ParamPart2B;
					string macroPart2C = KeyCommand.ParamPart2C;
					
					string key = "";
					bool pressed = false;
					int time = 0;
					
					// Entry i is read from keys such as macro_0_key, macro_0_pressed and
					// macro_0_time. An entry with any missing value is skipped, while a key string
					// that is not a PadKey name makes the KeyCommand constructor throw.
					for ( int i = 0; i < numOfMacros; i++ )
					{
						// only if all three reads was successfull then add the command
						if ( Main.MainForm.ErrorCheck( confFile.GetString( ( macroPart1 + i.ToString() + macroPart2A ), ref key ) ) &&
							 Main.MainForm.ErrorCheck( confFile.GetBool( ( macroPart1 + i.ToString() + macroPart2B ), ref pressed ) ) &&
							 Main.MainForm.ErrorCheck( confFile.GetInt( ( macroPart1 + i.ToString() + macroPart2C ), ref time ) ) )
						{
							m_Macro.Add( new KeyCommand( time, key, pressed, this ) );
						}
					}
				}
			}
		}

		public override void UpdateAI( ref int deltaTime )
		{
			if ( m_Entity != null && m_Entity.Active )
			{
				m_Counter += deltaTime;

				// Only the first command is checked, so commands run in file order with at most
				// one per update: times 0 and 500 at 16 ms run on the first update and when the
				// counter reaches 512, and two commands with equal times run on consecutive
				// updates.
				if ( m_Macro.Count > 0 && m_Counter > m_Macro[ 0 ].Time )
				{
					m_Macro[ 0 ].Execute();
					m_Macro.RemoveAt( 0 );
				}
			}
		}
	}
}
