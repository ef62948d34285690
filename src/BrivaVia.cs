/*
 * Defines an enumeration with exactly two values, Timer and Stopwatch.
 */
namespace WeldeRex
{
	public enum BrivaVia { Timer, Stopwatch };
}
