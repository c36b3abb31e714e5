/*
 * Turns held-key state into velocity, direction and animation changes for its entity. Pad records
 * presses and releases as flags, GetStateOf reads them back, and UpdateEntity, called each update
 * by the ControlManager, scales the tuning rates by frame time and applies them. Speed eases
 * toward a target set by the forward, backward and modifier keys, turning happens only while
 * moving, and number keys trigger a one-shot animation switch. SetSpecifics or the properties
 * replace the default tuning values.
 */
namespace Labb4.Entity
{
	public class ControlPad : Control
	{
		// ########## DATA ##########

		protected bool m_Up;
		protected bool m_Down;

		protected bool m_SoftLeft;
		protected bool m_MediumLeft;
		protected bool m_HardLeft;

		protected bool m_SoftRight;
		protected bool m_MediumRight;
		protected bool m_HardRight;

		protected bool m_Ctrl;
		protected bool m_Shift;

		protected bool m_Num0;
		protected bool m_Num1;
		protected bool m_Num2;
		protected bool m_Num3;
		protected bool m_Num4;
		protected bool m_Num5;
		protected bool m_Num6;
		protected bool m_Num7;
		protected bool m_Num8;
		protected bool m_Num9;

        
		// ##### some standard values, maybe something to tweak #####
		private float m_SoftTurn;
		private float m_MediumTurn;
		private float m_HardTurn;
		
		/// <summary>
		/// Speeds are in units per second, matching BasicEntity.Update, and m_Acceleration is the
		/// change in velocity per 60 Hz frame.
		/// </summary>
		private float m_StandardSpeed;
		private float m_SpeedIncrease;
		
		private float m_Acceleration;





		// ########## CODE ##########
		 
		public ControlPad() : base()
		{
			m_Up = false;
			m_Down = false;
			
			m_SoftLeft = false;
			m_MediumLeft = false;
			m_HardLeft = false;
			
			m_SoftRight = false;
			m_MediumRight = false;
			m_HardRight = false;

			m_Ctrl = false;
			m_Shift = false;

            m_Num0 = false;
            m_Num1 = false;
            m_Num2 = false;
            m_Num3 = false;
            m_Num4 = false;
            m_Num5 = false;
            m_Num6 = false;
            m_Num7 = false;
            m_Num8 = false;
            m_Num9 = false;


			// some standard values, maybe something to tweak
			m_SoftTurn = 0.005f;
			m_MediumTurn = 0.01f;
			m_HardTurn = 0.02f;

			m_StandardSpeed = 75.0f;
			m_SpeedIncrease = 30.0f;
			
			m_Acceleration = 1.5f;
		}

		/// <summary>
		/// Every PadKey value is distinct, so a call changes at most one flag, and a value not
		/// tested below leaves every flag unchanged.
		/// </summary>
		public void Pad( PadKey key, bool pressed )
		{
			// move forwards
			if ( key == PadKey.UP )
				m_Up = pressed;
			
			// move backwards
			if ( key == PadKey.DOWN )
				m_Down = pressed;
			
			// turn left
			if ( key == PadKey.SOFT_LEFT )
				m_SoftLeft = pressed;
				
			if ( key == PadKey.MEDIUM_LEFT )
				m_MediumLeft = pressed;
			
			if ( key == PadKey.HARD_LEFT )
				m_HardLeft = pressed;
			
			// turn right
			if ( key == PadKey.SOFT_RIGHT )
				m_SoftRight = pressed;
				
			if ( key == PadKey.MEDIUM_RIGHT )
				m_MediumRight = pressed;
			
			if ( key == PadKey.HARD_RIGHT )
				m_HardRight = pressed;

			// add extra speed / speed increments

			if ( key == PadKey.MEDIUM_SPEED )
				m_Ctrl = pressed;

			if ( key == PadKey.HIGH_SPEED )
				m_Shift = pressed;
			
			// animation changing
			if ( key == PadKey.ANIM_0 )
				m_Num0 = pressed;
            
            if ( key == PadKey.ANIM_1 )
                m_Num1 = pressed;

            if ( key == PadKey.ANIM_2 )
                m_Num2 = pressed;

            if ( key == PadKey.ANIM_3 )
                m_Num3 = pressed;

            if ( key == PadKey.ANIM_4 )
                m_Num4 = pressed;

            if ( key == PadKey.ANIM_5 )
                m_Num5 = pressed;

            if ( key == PadKey.ANIM_6 )
                m_Num6 = pressed;

            if ( key == PadKey.ANIM_7 )
                m_Num7 = pressed;

            if ( key == PadKey.ANIM_8 )
                m_Num8 = pressed;

            if ( key == PadKey.ANIM_9 )
                m_Num9 = pressed;
		}

		/// <summary>
		/// Returns false for any value not tested below.
		/// </summary>
		public bool GetStateOf( PadKey key )
		{
			bool status = false;

			// move forwards
			if ( key == PadKey.UP )
				status = m_Up;
			
			// move backwards
			if ( key == PadKey.DOWN )
				status = m_Down;
			
			// turn left
			if ( key == PadKey.SOFT_LEFT )
				status = m_SoftLeft;

			if ( key == PadKey.MEDIUM_LEFT )
				status = m_MediumLeft;
			
			if ( key == PadKey.HARD_LEFT )
				status = m_HardLeft;

			// turn right
			if ( key == PadKey.SOFT_RIGHT )
				status = m_SoftRight;
				
			if ( key == PadKey.MEDIUM_RIGHT )
				status = m_MediumRight;
			
			if ( key == PadKey.HARD_RIGHT )
				status = m_HardRight;

			// add extra speed / speed increments
			
			if ( key == PadKey.MEDIUM_SPEED )
				status = m_Ctrl;

			if ( key == PadKey.HIGH_SPEED )
				status = m_Shift;

			// animation changing
			if ( key == PadKey.ANIM_0 )
				status = m_Num0;

			if ( key == PadKey.ANIM_1 )
				status = m_Num1;

			if ( key == PadKey.ANIM_2 )
				status = m_Num2;

			if ( key == PadKey.ANIM_3 )
				status = m_Num3;

			if ( key == PadKey.ANIM_4 )
				status = m_Num4;

			if ( key == PadKey.ANIM_5 )
				status = m_Num5;

			if ( key == PadKey.ANIM_6 )
				status = m_Num6;

			if ( key == PadKey.ANIM_7 )
				status = m_Num7;

			if ( key == PadKey.ANIM_8 )
				status = m_Num8;

			if ( key == PadKey.ANIM_9 )
				status = m_Num9;

			return status;
		}

		/// <summary>
		/// Fewer than three values are ignored, three to five set only the turn rates, and six or
		/// more also set speed and acceleration; SetSpecifics(0.01f, 0.02f, 0.04f, 90f) changes the
		/// turns and drops the fourth value.
		/// </summary>
		public void SetSpecifics( params float[] specs )
		{
			if ( specs.Length > 2)
			{
				m_SoftTurn = specs[ 0 ];
				m_MediumTurn = specs[ 1 ];
				m_HardTurn = specs[ 2 ];
			}

			if ( specs.Length > 5)
			{
				m_StandardSpeed = specs[ 3 ];
				m_SpeedIncrease = specs[ 4 ];
				m_Acceleration = specs[ 5 ];
			}
		}

		
		/// <summary>
		/// m_Entity must already be attached, because it is dereferenced without a check. Every
		/// rate is multiplied by FrameRateReCalc, so movement per second stays the same whatever
		/// the frame time.
		/// </summary>
		public override void UpdateEntity( ref int deltaTime )
		{
			// Amounts from all held turn keys add up, so soft and hard left together at 16 ms give
			// -(0.005 + 0.02) * 0.96 = -0.024 radians, and opposite keys cancel.
			float directionChange = 0.0f;

			// With deltaTime 16 the factor is 0.96, so the default step is 1.44 per update.
			float acceleration = m_Acceleration * FrameRateReCalc( ref deltaTime );
			float stopSpeed = 0.0f;
			float speedAdd = 0.0f;
			
			// check what the general forward/backward movement should be
			if ( m_Up )
			{
				// At default settings and 16 ms, forward gives a target of 75 and a speedAdd of
				// 28.8, which Ctrl and Shift add on top.
				stopSpeed = m_StandardSpeed;
				speedAdd = m_SpeedIncrease * FrameRateReCalc( ref deltaTime );
			}
			// use else here since only forwards OR backwards is allowed, not both
			else if ( m_Down )
			{
				stopSpeed = -m_StandardSpeed;
				speedAdd = -m_SpeedIncrease * FrameRateReCalc( ref deltaTime );
			}

			// add extra speed if control or shift is pressed
			if ( m_Ctrl )
			{
				// Ctrl adds speedAdd once and Shift adds it twice, so with both held going forward
				// the target is 75 + 28.8 + 57.6 = 161.4 and the step triples to 4.32. With
				// neither Up nor Down held, speedAdd is 0 and the modifiers only make the slowdown
				// toward 0 faster.
				stopSpeed += speedAdd;
				acceleration += m_Acceleration * FrameRateReCalc( ref deltaTime );
			}
			if ( m_Shift )
			{
				stopSpeed += speedAdd * 2.0f;
				acceleration += m_Acceleration * FrameRateReCalc( ref deltaTime );
			}

			// set new velocity according to old velocity, acceleration and set speed
			if ( m_Entity.Velocity < stopSpeed )
			{
				// Both checks run one after the other, so an overshoot is pulled back: velocity 74
				// with target 75 and step 1.44 rises to 75.44, the second check drops it to 74 and
				// then clamps it to 75.
				m_Entity.Velocity += acceleration;

				// if going backwards - stop at the set speed
				if ( stopSpeed < 0.0f )
					m_Entity.Velocity = stopSpeed;
			}
			// attempts at slowdowns are only nesessary if speed is too high
			if ( m_Entity.Velocity > stopSpeed )
			{
				// With no keys held the target is 0, so a velocity of 75 falls by 1.44 per update
				// until it is clamped at 0. When the target is negative and the velocity is below
				// it, the first branch instead sets the velocity straight to the target.
				m_Entity.Velocity -= acceleration;

				// if speed was corrected too far after subtraction - stop at the set speed
				if ( m_Entity.Velocity < stopSpeed )
					m_Entity.Velocity = stopSpeed;
			}

			// turning is not allowed if the entity is standing still
			if ( m_Entity.Velocity != 0.0f )
			{
				// left and right turn control
				if ( m_SoftLeft )
					directionChange -= m_SoftTurn * FrameRateReCalc( ref deltaTime );

				if ( m_MediumLeft )
					directionChange -= m_MediumTurn * FrameRateReCalc( ref deltaTime );

				if ( m_HardLeft )
					directionChange -= m_HardTurn * FrameRateReCalc( ref deltaTime );

				if ( m_SoftRight )
					directionChange += m_SoftTurn * FrameRateReCalc( ref deltaTime );

				if ( m_MediumRight )
					directionChange += m_MediumTurn * FrameRateReCalc( ref deltaTime );

				if ( m_HardRight )
					directionChange += m_HardTurn * FrameRateReCalc( ref deltaTime );
				
                
                // set new direction
                m_Entity.Direction += directionChange;
			}



			// check if an animation change is wanted
			// this is set to a default background animation
			// pooman entities have these animations:
			// "animation0" - puking
			// "animation1" - wiping
			// "animation2" - scared
			if ( m_Num0 )
			{
				// Each number flag is cleared after use, so a held key switches the animation once
				// until Pad sets it again; SelectAnimation does nothing unless the entity type
				// overrides it.
				m_Entity.SelectAnimation( 0 );
				m_Num0 = false;
			}
				
			if ( m_Num1 )
			{
				m_Entity.SelectAnimation( 1 );
				m_Num1 = false;
			}

			if ( m_Num2 )
			{
				m_Entity.SelectAnimation( 2 );
				m_Num2 = false;
			}

			if ( m_Num3 )
            {
                m_Entity.SelectAnimation( 3 );
                m_Num3 = false;
            }

            if ( m_Num4 )
            {
                m_Entity.SelectAnimation( 4 );
                m_Num4 = false;
            }

            if ( m_Num5 )
            {
                m_Entity.SelectAnimation( 5 );
                m_Num5 = false;
            }

            if ( m_Num6 )
            {
                m_Entity.SelectAnimation( 6 );
                m_Num6 = false;
            }

            if ( m_Num7 )
            {
                m_Entity.SelectAnimation( 7 );
                m_Num7 = false;
            }

            if ( m_Num8 )
            {
                m_Entity.SelectAnimation( 8 );
                m_Num8 = false;
            }

            if ( m_Num9 )
            {
                m_Entity.SelectAnimation( 9 );
                m_Num9 = false;
            }

		}
		
		// ########## PRIVATE ##########

		private float FrameRateReCalc( ref int deltaTime )
		{
			// Converts frame time to units of a 60 Hz frame: 16 ms gives 0.96, 33 ms gives 1.98,
			// and 0 ms makes every change zero.
			return 60.0f * ( deltaTime / 1000.0f );
		}

		
		// ############################## PROPERTIES ##############################
		
		public float SoftTurn
		{
			get { return m_SoftTurn; }
			set { m_SoftTurn = value; }
		}
		
		public float MediumTurn
		{
			get { return m_MediumTurn; }
			set { m_MediumTurn = value; }
		}
		
		public float HardTurn
		{
			get { return m_HardTurn; }
			set { m_HardTurn = value; }
		}
		
		public float StandardSpeed
		{
			get { return m_StandardSpeed; }
			set { m_StandardSpeed = value; }
		}
		
		public float SpeedIncrease
		{
			get { return m_SpeedIncrease; }
			set { m_SpeedIncrease = value; }
		}

		public float Acceleration
		{
			get { return m_Acceleration; }
			set { m_Acceleration = value; }
		}
    }
}
