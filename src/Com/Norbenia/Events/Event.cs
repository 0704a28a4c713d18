/*
 * Event data: a type string plus the dispatching EventDispatcher; clone returns this same
 * instance, not a copy.
 */
using System;

namespace Com.Norbenia.Events {
	public class Event:EventArgs{
		public string EventType;
		public EventDispatcher Target;
		public Event(string eventType)
		{
			this.EventType=eventType;
		}
		public virtual Event clone()
		{
			return this;
		}
	}
}
