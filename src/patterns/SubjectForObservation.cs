using System.Collections.Generic;

namespace patterns
{
	/// <summary>
	/// Holds a state and tells every subscribed observer each time it is set.
	/// </summary>
	public class SubjectForObservation<T>
	{
		private List<Observer<T>> m_Observers = new List<Observer<T>>();
		private T m_State;

		public void SetSubjectsState( T state )
		{
			m_State = state;
			foreach ( Observer<T> observer in m_Observers )
			{
				observer.Notify( this );
			}
		}

		internal void Attach( Observer<T> observer )
		{
			m_Observers.Add( observer );
		}

		public T State
		{
			get { return m_State; }
		}
	}
}
