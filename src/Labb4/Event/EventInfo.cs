/*
 * Holds one timeline entry for an Event: the time it is due, a task name, and the task's text
 * arguments in the order they were added.
 */
using System.Collections.Generic;

namespace Labb4.Event
{
    public class EventInfo
    {
        public int m_Time;
        public string m_Task;
        public List<string> m_TaskSpecifics;

        public EventInfo(int time, string task)
        {
            m_Time = time;
            m_Task = task;
            m_TaskSpecifics = new List<string>();
        }

        public void AddSpecifics(string spec)
        {
            m_TaskSpecifics.Add(spec);
        }

        public int Count
        {
            get { return m_TaskSpecifics.Count; }
        }

        public string this[int index]
        {
            get 
            {
                string spec = "";
                // An index past the end returns an empty string instead of throwing, and Count
                // lets callers check how many arguments exist.
                if (m_TaskSpecifics.Count > index)
                {
                    spec = m_TaskSpecifics[index];
                }
                return spec;
            }
        }

        public int Time
        {
            get { return m_Time; }
        }

        public string Task
        {
            get { return m_Task; }
        }
    }
}
