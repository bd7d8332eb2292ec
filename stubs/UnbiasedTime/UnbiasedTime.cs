// Stand-in for the UnbiasedTime plugin: its device-clock fallback, the system clock.
using System;

public class UnbiasedTime
{
	static UnbiasedTime instance;
	public static UnbiasedTime Instance { get { return instance ?? (instance = new UnbiasedTime()); } }

	public DateTime Now() { return DateTime.Now; }
	public bool IsUsingSystemTime() { return true; }
}
