public partial class EngineMenu
{
	/// <summary>
	/// Rates the committed car with the same rule as Vehicle.Dyno.
	/// </summary>
	void Dyno()
	{
		Vehicle.DynoRule(Memory.VehicleID, out hpnew, out tqnew, out rpmnew);
	}
}
