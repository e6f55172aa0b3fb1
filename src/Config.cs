/*
 * Feature flags kept as a list; HasFlag tells whether one was added.
 */
using System.Collections.Generic;

public enum Flag {
	HasStarring
}

public class Config {
	public List<Flag> flags = new List<Flag>();

	public bool HasFlag(Flag flag) {
		return flags.Contains(flag);
	}
}
