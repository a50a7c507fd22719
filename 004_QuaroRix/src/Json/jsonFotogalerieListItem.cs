/*
 * Serializable item of six strings: bez, altbez, thumbnail, datum, gallerybez and gallerytext. All
 * of them start empty and are set through the inherited SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
	[DataContract]
	public class jsonFotogalerieListItem : jsonDataItem
	{
		#region Direkt im JSON enthaltene Properties

		[DataMember()]
		public string bez
		{
			get
			{
				return _bez;
			}

			set
			{
				SetProperty(ref _bez, value, null);
			}
		}

		[DataMember()]
		public string altbez
		{
			get
			{
				return _altbez;
			}

			set
			{
				SetProperty(ref _altbez, value, null);
			}
		}

		/// <summary>
		/// This getter returns null for an empty value, so an item without a thumbnail reads null
		/// to callers and the serializer. Every other string here reads empty instead.
		/// </summary>
		[DataMember()]
		public string thumbnail
		{
			get
			{
				if (!string.IsNullOrEmpty(_thumbnail))
				{
					return _thumbnail;
				}

				return null;
			}

			set
			{
				SetProperty(ref _thumbnail, value, null);
			}
		}

		[DataMember()]
		public string datum
		{
			get
			{
				return _datum;
			}

			set
			{
				SetProperty(ref _datum, value, null);
			}
		}

		[DataMember()]
		public string gallerybez
		{
			get
			{
				return _gallerybez;
			}

			set
			{
				SetProperty(ref _gallerybez, value, null);
			}
		}

		[DataMember()]
		public string gallerytext
		{
			get
			{
				return _gallerytext;
			}

			set
			{
				SetProperty(ref _gallerytext, value, null);
			}
		}

		#endregion Direkt im JSON enthaltene Properties

		#region Nicht im JSON enthaltene Properties

		/// <summary>
		/// Initialized to string.Empty so that getters other than thumbnail return null only when
		/// null is assigned explicitly.
		/// </summary>
		private string _bez = string.Empty;
		private string _altbez = string.Empty;
		private string _thumbnail = string.Empty;
		private string _datum = string.Empty;
		private string _gallerybez = string.Empty;
		private string _gallerytext = string.Empty;

		#endregion Nicht im JSON enthaltene Properties
	}
}
