namespace QuaroRix {
	
	
	public partial class Resource : global::_Microsoft.Android.Resource.Designer.Resource {
		
		public Resource() : 
				base() {
		}
	}
}
