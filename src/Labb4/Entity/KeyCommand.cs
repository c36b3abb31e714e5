/*
 * Stores one timed pad event and sends it to a ControlPad when executed. It also supplies the
 * string parts that ControlPadMacro joins into its config keys.
 */
using System;

namespace Labb4.Entity
{
	public class KeyCommand : patterns.ICommand
	{
		// ################# DATA #################
		
		private static string m_ParamPart1 = "macro_";
		private static string m_ParamPart2A = "_key";
		private static string m_ParamPart2B = "_pressed";
		private static string m_ParamPart2C = "_time";

		private int m_Time;
		private Control.PadKey m_Key;
		private bool m_Pressed;
		private ControlPad m_Receiver;



		// ################# CODE #################
		
		public KeyCommand( int time, string key, bool pressed, ControlPad receiver )
		{
			m_Time = time;
			// Enum.Parse matches the PadKey member name case-sensitively, such as "UP" or
			// "HIGH_SPEED", and throws ArgumentException for an unknown name.
			m_Key =  (Control.PadKey) Enum.Parse( typeof( Control.PadKey ), key );
			m_Pressed = pressed;
			m_Receiver = receiver;
		}

		public void Execute()
		{
			m_Receiver.Pad( m_Key, m_Pressed );
		}

		// ############################### PROPERTIES ###############################
		public int Time
		{
			get { return m_Time; }
		}

		public static string ParamPart1
		{
			get { return m_ParamPart1; }
		}

		public static string ParamPart2A
		{
			get { return m_ParamPart2A; }
		}

		public static string ParamPart2B
		{
			get { return m_ParamPart2B; }
		}

		public static string ParamPart2C
		{
			get { return m_ParamPart2C; }
		}
	}
}
