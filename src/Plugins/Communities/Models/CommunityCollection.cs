/*
 * Data model for a group of communities as read from JSON, with a size and a list of top items.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Plugins.Communities.Models
{
	public class CommunityCollection : CommunityResponse
	{
		public CommunityCollection()
		{
			// The inherited Type field is fixed to "collection" for every instance this
			// constructor creates.
			Type = "collection";
		}

		[JsonProperty("size")]
		public int Size { get; set; }

		/// <summary>
		/// Items are typed as the base CommunityResponse, so the list can hold Community or nested
		/// CommunityCollection objects.
		/// </summary>
		[JsonProperty("topItems")]
		public List<CommunityResponse> TopItems { get; set; }
	}
}
