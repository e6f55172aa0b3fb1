using System;
using System.Collections.Generic;
using System.Linq;

public class Setup {
	/// <summary>
	/// Every race but None, in the order of the Race enum.
	/// </summary>
	public List<Race> AllowedRaces = Enum.GetValues<Race>().Where(race => race != Race.None).ToList();
	public bool allowScreenShots = false;
}
