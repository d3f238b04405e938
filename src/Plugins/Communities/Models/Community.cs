/*
 * Data model for one community as read from JSON, with its name and member count.
 */
using Newtonsoft.Json;

namespace Plugins.Communities.Models
{
	public class Community : CommunityResponse
	{
		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("members")]
		public int Members { get; set; }
	}
}
