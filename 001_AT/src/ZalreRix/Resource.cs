namespace ZalreRix
{
	/// <summary>
	/// Lets code in the ZalreRix namespace reach the app's resource IDs by inheriting the designer
	/// class.
	/// </summary>
	public class Resource : global::_Microsoft.Android.Resource.Designer.Resource
	{
		public Resource() : base () {}
	}
}
