/*
 * Pause-screen button actions, where Home and home are separate values that differ only in case.
 */
using System;

[Serializable]
public enum sPause
{ 
	Home, 
	Next, 
	Replay, 
	Play, 
	Pause, 
	home, 
	Resume, 
	reset
}
