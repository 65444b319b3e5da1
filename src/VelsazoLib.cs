namespace velsazo.iap
{
	public class VelsazoLib
	{
		public delegate void VelsazoCallback();
		public static readonly VelsazoLib Instance = new VelsazoLib();

		// The game shows ads until remove-ads is bought.
		public bool HasAdmob = true;

		public void SetHasAdmob(bool pHasAdmob)
		{
			HasAdmob = pHasAdmob;
		}
	}
}
