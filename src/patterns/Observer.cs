namespace patterns
{
	/// <summary>
	/// Follows the state of a subject; the state is taken on Subscribe and again on every change.
	/// Overrides of UpdateObserver call the base first, which copies the subject's state.
	/// </summary>
	public abstract class Observer<T>
	{
		protected T m_SubjectsState;
		private SubjectForObservation<T> m_Subject;

		public void Subscribe( SubjectForObservation<T> subject )
		{
			subject.Attach( this );
			Notify( subject );
		}

		internal void Notify( SubjectForObservation<T> subject )
		{
			m_Subject = subject;
			UpdateObserver();
		}

		protected virtual void UpdateObserver()
		{
			m_SubjectsState = m_Subject.State;
		}
	}
}
