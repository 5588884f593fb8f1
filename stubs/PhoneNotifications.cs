// Stand-in for the phone's local notifications (a device): it keeps the list of pending
// reminders that the phone would show, by id, each with its delay in seconds.
using System.Collections.Generic;

public static class PhoneNotifications
{
	public static readonly Dictionary<int, (string title, string message, int delay)> pending = new Dictionary<int, (string, string, int)>();

	// A new reminder replaces the pending one of the same id.
	public static void Schedule(int id, string title, string message, int delay) { pending[id] = (title, message, delay); }

	public static void Cancel(int id) { pending.Remove(id); }
}
