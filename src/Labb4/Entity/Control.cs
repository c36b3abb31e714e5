/*
 * Base for objects that steer a BasicEntity. Each constructor registers the control with the
 * ControlManager singleton, which calls UpdateAI and UpdateEntity on every update, and
 * BasicEntity.Controler sets the entity back-reference.
 */
namespace Labb4.Entity
{
	public abstract class Control
	{
		protected BasicEntity m_Entity;

		public Control()
		{
			m_Entity = null;
			ControlManager.Instance.AddControl( this );
		}
		
		public virtual void UpdateAI( ref int deltaTime )
		{}

		public virtual void UpdateEntity( ref int deltaTime )
		{}
		
		public virtual void AddDestination( int x, int y, float speed )
		{}

		// ########## PROPERTIES ##########

		public BasicEntity Entity
		{
			get { return m_Entity; }
			set { m_Entity = value; }
		}
		
		/// <summary>
		/// ControlPad compares keys by value, while KeyCommand parses member names from macro
		/// config strings, so renaming a member changes the config format.
		/// </summary>
		public enum PadKey
		{
			// move forward / backward
			UP = 'W',
			DOWN = 'S',

			// turn
			SOFT_LEFT = 'Q',
			MEDIUM_LEFT = 'A',
			HARD_LEFT = 'Z',
			SOFT_RIGHT = 'E',
			MEDIUM_RIGHT = 'D',
			HARD_RIGHT = 'C',

			// speed multipliers, same regardless of forwards/backwards
			MEDIUM_SPEED = 17, // CTRL
			HIGH_SPEED = 16, // SHIFT

			// animation keys
			ANIM_0 = '0',
			ANIM_1 = '1',
			ANIM_2 = '2',
			ANIM_3 = '3',
			ANIM_4 = '4',
			ANIM_5 = '5',
			ANIM_6 = '6',
			ANIM_7 = '7',
			ANIM_8 = '8',
			ANIM_9 = '9'
		}
	}
}
