/*
 * Image metadata read from JSON: size, quality, cache flag, URL, title and attribution.
 */
using Newtonsoft.Json;

namespace Plugins.Communities.Models
{
	public class CommunityImage
	{
		/// <summary>
		/// Width, Height and Quality are nullable, so a missing JSON value stays null and is not
		/// read as zero.
		/// </summary>
		[JsonProperty(PropertyName = "width")]
		public int? Width { get; set; }

		[JsonProperty(PropertyName = "height")]
		public int? Height { get; set; }

		/// <summary>
		/// Non-nullable, so it is false when the JSON has no "isCached" value.
		/// </summary>
		[JsonProperty(PropertyName = "isCached")]
		public bool IsCached { get; set; }

		[JsonProperty(PropertyName = "quality")]
		public int? Quality { get; set; }

		[JsonProperty(PropertyName = "url")]
		public string Url { get; set; }

		[JsonProperty(PropertyName = "title")]
		public string Title { get; set; }

		[JsonProperty(PropertyName = "attribution")]
		public string Attribution { get; set; }
	}
}
