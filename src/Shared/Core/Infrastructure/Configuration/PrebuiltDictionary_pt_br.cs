/*
 * Builds a fixed, in-memory configuration tree the first time it is asked for, turns it into a
 * DictionaryConfigurationItem, and hands the same result to every later call on that instance.
 * GetDictionary is the only public method. It calls InitializeDictionary only while the cached
 * field is still null. InitializeDictionary builds BinaryConfigurationFileItem nodes from the
 * bottom up: leaf arrays first, then keyed Dictionary nodes that wrap them, then the Manifest and
 * root arrays filled by index, and it parses the root last. The finished tree has two top-level
 * sections: Manifest, holding DataSources, Networking and Features, and Custom, holding links, API
 * settings, nested news, newsletter and cache groups, Market and Overrides.
 */
using Shared.Core.Infrastructure.Configuration;

namespace Shared.Core.Infrastructure.Configuration
{
	
	/// <summary>
	/// Holds one hard-coded configuration whose Market entry matches the locale in the class name.
	/// Each instance caches its own copy, so two instances build and parse the tree separately.
	/// </summary>
	public class PrebuiltDictionary_pt_br
	{
		
		/// <summary>
		/// Stays null until the first GetDictionary call. After that it holds the parsed tree, and
		/// every later call on this instance returns that same object reference.
		/// </summary>
		private DictionaryConfigurationItem dictionary;
		
		/// <summary>
		/// Returns the configuration lazily. The first call pays for building and parsing the whole
		/// tree, and later calls only read the field.
		/// </summary>
		public DictionaryConfigurationItem GetDictionary()
		{
			// This null check is the only guard against rebuilding. If ParseItem ever returned
			// null, the tree would be built and parsed again on each call.
			if (this.dictionary == null)
			{
				this.InitializeDictionary();
			}
			return this.dictionary;
		}
		
		/// <summary>
		/// Works from the bottom up because each ChildItems assignment needs an array that already
		/// exists. The DataSources and Features parent nodes are created only after their child
		/// arrays are complete, and the Manifest and root arrays are filled slot by slot
		/// afterwards.
		/// </summary>
		private void InitializeDictionary()
		{
			// The root is an unkeyed Dictionary node, marked with HasKey false. Its children are
			// attached only at the very end, once both top-level sections exist. In this node and
			// every node below, the value fields that do not match Type are set to null, 0 or
			// false.
			BinaryConfigurationFileItem nativeItem = new BinaryConfigurationFileItem() {
					Type = ItemType.Dictionary,
					Key = string.Empty,
					HasKey = false,
					StringValue = null,
					Int32Value = 0,
					BoolValue = false};
			// Sized for exactly two top-level sections, Manifest at index 0 and Custom at index 1.
			// To add a third section, raise this length first, or the index assignment will throw
			// IndexOutOfRangeException.
			BinaryConfigurationFileItem[] __nativeRootItem1 = new BinaryConfigurationFileItem[2];
			// Sized for the three Manifest sections filled by index below: DataSources at 0,
			// Networking at 1, Features at 2. A slot left unfilled would stay null inside
			// Manifest's ChildItems.
			BinaryConfigurationFileItem[] __nativeManifest2 = new BinaryConfigurationFileItem[3];
			// Holds thirteen endpoint entries. Each one is a keyed Dictionary with exactly two
			// String children, Type and URLTemplate, so a new endpoint should copy this two-child
			// shape.
			BinaryConfigurationFileItem[] __nativeDataSources3 = new BinaryConfigurationFileItem[] {
					new BinaryConfigurationFileItem() {
							// The endpoint's name is the node's Key, and its settings are child
							// items rather than fields. This template and the next two carry no
							// tokens; each ends in a fixed path with a trailing slash.
							Type = ItemType.Dictionary,
							Key = "TopicsEndpoint",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new BinaryConfigurationFileItem[] {
										new BinaryConfigurationFileItem() {
												// Every endpoint in this array uses GET. The method
												// is stored as a plain string, so any check on it
												// depends on exact spelling.
												Type = ItemType.String,
												Key = "Type",
												HasKey = true,
												StringValue = "GET",
												Int32Value = 0,
												BoolValue = false},
										new BinaryConfigurationFileItem() {
												Type = ItemType.String,
												Key = "URLTemplate",
												HasKey = true,
												StringValue = "https://rapidapi.p.rapidapi.com/topics/",
												Int32Value = 0,
												BoolValue = false}}},
					new BinaryConfigurationFileItem() {
							Type = ItemType.Dictionary,
							Key = "SponsorshipsEndpoint",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new BinaryConfigurationFileItem[] {
										new BinaryConfigurationFileItem() {
												// Has the same Type and URLTemplate pair as the
												// topics entry. Only the fixed path differs, here
												// with an extra today/ segment after sponsorships/.
												Type = ItemType.String,
												Key = "Type",
												HasKey = true,
												StringValue = "GET",
												Int32Value = 0,
												BoolValue = false},
										new BinaryConfigurationFileItem() {
												Type = ItemType.String,
												Key = "URLTemplate",
												HasKey = true,
												StringValue = "https://rapidapi.p.rapidapi.com/sponsorships/today/",
												Int32Value = 0,
												BoolValue = false}}},
					new BinaryConfigurationFileItem() {
							Type = ItemType.Dictionary,
							Key = "NewslettersEndpoint",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new BinaryConfigurationFileItem[] {
										new BinaryConfigurationFileItem() {
												// Also has no tokens, so the template is a complete
												// URL as stored.
												Type = ItemType.String,
												Key = "Type",
												HasKey = true,
												StringValue = "GET",
												Int32Value = 0,
												BoolValue = false},
										new BinaryConfigurationFileItem() {
												Type = ItemType.String,
												Key = "URLTemplate",
												HasKey = true,
												StringValue = "https://rapidapi.p.rapidapi.com/newsletters/",
												Int32Value = 0,
												BoolValue = false}}},
					new BinaryConfigurationFileItem() {
							Type = ItemType.Dictionary,
							Key = "NewsEndpoint",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new BinaryConfigurationFileItem[] {
										new BinaryConfigurationFileItem() {
												// The template has {Path} and {Page} tokens that
												// nothing here fills in. If a caller replaces each
												// token with its value, Path x and Page 2 give a URL
												// ending in /news/x/page/2/.
												Type = ItemType.String,
												Key = "Type",
												HasKey = true,
												StringValue = "GET",
												Int32Value = 0,
												BoolValue = false},
										new BinaryConfigurationFileItem() {
												Type = ItemType.String,
												Key = "URLTemplate",
												HasKey = true,
												StringValue = "https://rapidapi.p.rapidapi.com/news/{Path}/page/{Page}/",
												Int32Value = 0,
												BoolValue = false}}},
					new BinaryConfigurationFileItem() {
							Type = ItemType.Dictionary,
							Key = "LearningEndpoint",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new BinaryConfigurationFileItem[] {
										new BinaryConfigurationFileItem() {
												// Follows the same {Path}/page/{Page}/ pattern as
												// the news entry, with a learning/ path.
												Type = ItemType.String,
												Key = "Type",
												HasKey = true,
												StringValue = "GET",
												Int32Value = 0,
												BoolValue = false},
										new BinaryConfigurationFileItem() {
												Type = ItemType.String,
												Key = "URLTemplate",
												HasKey = true,
												StringValue = "https://rapidapi.p.rapidapi.com/learning/{Path}/page/{Page}/",
												Int32Value = 0,
												BoolValue = false}}},
					new BinaryConfigurationFileItem() {
							Type = ItemType.Dictionary,
							Key = "SamplesEndpoint",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new BinaryConfigurationFileItem[] {
										new BinaryConfigurationFileItem() {
												// Same two-token shape, with a samples/ path.
												Type = ItemType.String,
												Key = "Type",
												HasKey = true,
												StringValue = "GET",
												Int32Value = 0,
												BoolValue = false},
										new BinaryConfigurationFileItem() {
												Type = ItemType.String,
												Key = "URLTemplate",
												HasKey = true,
												StringValue = "https://rapidapi.p.rapidapi.com/samples/{Path}/page/{Page}/",
												Int32Value = 0,
												BoolValue = false}}},
					new BinaryConfigurationFileItem() {
							Type = ItemType.Dictionary,
							Key = "CommunitiesEndpoint",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new BinaryConfigurationFileItem[] {
										new BinaryConfigurationFileItem() {
												// Same two-token shape, with a communities/ path.
												Type = ItemType.String,
												Key = "Type",
												HasKey = true,
												StringValue = "GET",
												Int32Value = 0,
												BoolValue = false},
										new BinaryConfigurationFileItem() {
												Type = ItemType.String,
												Key = "URLTemplate",
												HasKey = true,
												StringValue = "https://rapidapi.p.rapidapi.com/communities/{Path}/page/{Page}/",
												Int32Value = 0,
												BoolValue = false}}},
					new BinaryConfigurationFileItem() {
							Type = ItemType.Dictionary,
							Key = "FunctionsEndpoint",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new BinaryConfigurationFileItem[] {
										new BinaryConfigurationFileItem() {
												// Same two-token shape, with a functions/ path.
												Type = ItemType.String,
												Key = "Type",
												HasKey = true,
												StringValue = "GET",
												Int32Value = 0,
												BoolValue = false},
										new BinaryConfigurationFileItem() {
												Type = ItemType.String,
												Key = "URLTemplate",
												HasKey = true,
												StringValue = "https://rapidapi.p.rapidapi.com/functions/{Path}/page/{Page}/",
												Int32Value = 0,
												BoolValue = false}}},
					new BinaryConfigurationFileItem() {
							Type = ItemType.Dictionary,
							Key = "PeopleEndpoint",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new BinaryConfigurationFileItem[] {
										new BinaryConfigurationFileItem() {
												// Same two-token shape, with a people/ path.
												Type = ItemType.String,
												Key = "Type",
												HasKey = true,
												StringValue = "GET",
												Int32Value = 0,
												BoolValue = false},
										new BinaryConfigurationFileItem() {
												Type = ItemType.String,
												Key = "URLTemplate",
												HasKey = true,
												StringValue = "https://rapidapi.p.rapidapi.com/people/{Path}/page/{Page}/",
												Int32Value = 0,
												BoolValue = false}}},
					new BinaryConfigurationFileItem() {
							Type = ItemType.Dictionary,
							Key = "FutureEventsEndpoint",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new BinaryConfigurationFileItem[] {
										new BinaryConfigurationFileItem() {
												// The three event entries differ only in the segment
												// after /events/: future/, past/ or nothing at all.
												// Each is followed by the same {Path}/page/{Page}/
												// tail.
												Type = ItemType.String,
												Key = "Type",
												HasKey = true,
												StringValue = "GET",
												Int32Value = 0,
												BoolValue = false},
										new BinaryConfigurationFileItem() {
												Type = ItemType.String,
												Key = "URLTemplate",
												HasKey = true,
												StringValue = "https://rapidapi.p.rapidapi.com/events/future/{Path}/page/{Page}/",
												Int32Value = 0,
												BoolValue = false}}},
					new BinaryConfigurationFileItem() {
							Type = ItemType.Dictionary,
							Key = "PastEventsEndpoint",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new BinaryConfigurationFileItem[] {
										new BinaryConfigurationFileItem() {
												// Uses the past/ segment. Otherwise it matches the
												// future events entry.
												Type = ItemType.String,
												Key = "Type",
												HasKey = true,
												StringValue = "GET",
												Int32Value = 0,
												BoolValue = false},
										new BinaryConfigurationFileItem() {
												Type = ItemType.String,
												Key = "URLTemplate",
												HasKey = true,
												StringValue = "https://rapidapi.p.rapidapi.com/events/past/{Path}/page/{Page}/",
												Int32Value = 0,
												BoolValue = false}}},
					new BinaryConfigurationFileItem() {
							Type = ItemType.Dictionary,
							Key = "EventsEndpoint",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new BinaryConfigurationFileItem[] {
										new BinaryConfigurationFileItem() {
												// Has no segment between events/ and {Path}, so a
												// Path of future would give the same URL as the
												// future events entry with an empty Path.
												Type = ItemType.String,
												Key = "Type",
												HasKey = true,
												StringValue = "GET",
												Int32Value = 0,
												BoolValue = false},
										new BinaryConfigurationFileItem() {
												Type = ItemType.String,
												Key = "URLTemplate",
												HasKey = true,
												StringValue = "https://rapidapi.p.rapidapi.com/events/{Path}/page/{Page}/",
												Int32Value = 0,
												BoolValue = false}}},
					new BinaryConfigurationFileItem() {
							Type = ItemType.Dictionary,
							Key = "UrlEndpoint",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new BinaryConfigurationFileItem[] {
										new BinaryConfigurationFileItem() {
												// The whole template is a single {Url} token.
												// Whatever replaces it becomes the full address,
												// with no fixed host or path added.
												Type = ItemType.String,
												Key = "Type",
												HasKey = true,
												StringValue = "GET",
												Int32Value = 0,
												BoolValue = false},
										new BinaryConfigurationFileItem() {
												Type = ItemType.String,
												Key = "URLTemplate",
												HasKey = true,
												StringValue = "{Url}",
												Int32Value = 0,
												BoolValue = false}}}};
			// Built after the DataSources array exists because ChildItems takes that array
			// reference. Index 0 must stay within the three-slot Manifest array.
			__nativeManifest2[0] = new BinaryConfigurationFileItem() {
					Type = ItemType.Dictionary,
					Key = "DataSources",
					HasKey = true,
					StringValue = null,
					Int32Value = 0,
					BoolValue = false,
					ChildItems = __nativeDataSources3};
			// The Networking values are plain integers with no unit stored beside them: Timeout
			// 10, RetryCount 0 and RetryDelay 5.
			__nativeManifest2[1] = new BinaryConfigurationFileItem() {
					Type = ItemType.Dictionary,
					Key = "Networking",
					HasKey = true,
					StringValue = null,
					Int32Value = 0,
					BoolValue = false,
					ChildItems = new BinaryConfigurationFileItem[] {
								new BinaryConfigurationFileItem() {
										// An Int32 entry keeps its number in Int32Value;
										// StringValue and BoolValue are left at null and false.
										Type = ItemType.Int32,
										Key = "Timeout",
										HasKey = true,
										StringValue = null,
										Int32Value = 10,
										BoolValue = false},
								new BinaryConfigurationFileItem() {
										Type = ItemType.Int32,
										Key = "RetryCount",
										HasKey = true,
										StringValue = null,
										Int32Value = 0,
										BoolValue = false},
								new BinaryConfigurationFileItem() {
										Type = ItemType.Int32,
										Key = "RetryDelay",
										HasKey = true,
										StringValue = null,
										Int32Value = 5,
										BoolValue = false}}};
			// Each feature is a Dictionary holding a single Bool named Enabled. Turning a feature
			// on or off means changing only that one BoolValue.
			BinaryConfigurationFileItem[] __nativeFeatures5 = new BinaryConfigurationFileItem[] {
					new BinaryConfigurationFileItem() {
							Type = ItemType.Dictionary,
							Key = "TopicPromoCards",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new BinaryConfigurationFileItem[] {
										new BinaryConfigurationFileItem() {
												// TopicPromoCards is the one feature of the three
												// set to false. PromptToRate and WelcomeExperience
												// below are set to true.
												Type = ItemType.Bool,
												Key = "Enabled",
												HasKey = true,
												StringValue = null,
												Int32Value = 0,
												BoolValue = false}}},
					new BinaryConfigurationFileItem() {
							Type = ItemType.Dictionary,
							Key = "PromptToRate",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new BinaryConfigurationFileItem[] {
										new BinaryConfigurationFileItem() {
												// BoolValue true here is the setting; Int32Value 0
												// is only the unused default.
												Type = ItemType.Bool,
												Key = "Enabled",
												HasKey = true,
												StringValue = null,
												Int32Value = 0,
												BoolValue = true}}},
					new BinaryConfigurationFileItem() {
							Type = ItemType.Dictionary,
							Key = "WelcomeExperience",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new BinaryConfigurationFileItem[] {
										new BinaryConfigurationFileItem() {
												Type = ItemType.Bool,
												Key = "Enabled",
												HasKey = true,
												StringValue = null,
												Int32Value = 0,
												BoolValue = true}}}};
			// This fills the last of the three Manifest slots. The Features array above must be
			// complete first because this node takes its reference.
			__nativeManifest2[2] = new BinaryConfigurationFileItem() {
					Type = ItemType.Dictionary,
					Key = "Features",
					HasKey = true,
					StringValue = null,
					Int32Value = 0,
					BoolValue = false,
					ChildItems = __nativeFeatures5};
			// Manifest gets the three-slot array filled above, which completes the first top-level
			// section.
			__nativeRootItem1[0] = new BinaryConfigurationFileItem() {
					Type = ItemType.Dictionary,
					Key = "Manifest",
					HasKey = true,
					StringValue = null,
					Int32Value = 0,
					BoolValue = false,
					ChildItems = __nativeManifest2};
			// Custom groups sixteen entries, mixing plain strings with nested Dictionary nodes for
			// news, newsletter and cache settings. ExcludedTopics is a String entry whose
			// StringValue is null. Overrides is a Dictionary with no ChildItems assigned.
			__nativeRootItem1[1] = new BinaryConfigurationFileItem() {
					Type = ItemType.Dictionary,
					Key = "Custom",
					HasKey = true,
					StringValue = null,
					Int32Value = 0,
					BoolValue = false,
					ChildItems = new BinaryConfigurationFileItem[] {
								new BinaryConfigurationFileItem() {
										// These link, host and pattern strings are stored as
										// given. The ImageCacheUrl template has one {0}
										// placeholder in composite-format style, unlike the named
										// tokens in the endpoint templates.
										Type = ItemType.String,
										Key = "PrivacyStatementLink",
										HasKey = true,
										StringValue = "https://publisher.example/privacy-policy",
										Int32Value = 0,
										BoolValue = false},
								new BinaryConfigurationFileItem() {
										Type = ItemType.String,
										Key = "AppTopic",
										HasKey = true,
										StringValue = "Power Apps",
										Int32Value = 0,
										BoolValue = false},
								new BinaryConfigurationFileItem() {
										Type = ItemType.String,
										Key = "ExcludedTopics",
										HasKey = true,
										StringValue = null,
										Int32Value = 0,
										BoolValue = false},
								new BinaryConfigurationFileItem() {
										Type = ItemType.String,
										Key = "GitHubRepository",
										HasKey = true,
										StringValue = "https://github.com/sample-publisher/powerapps",
										Int32Value = 0,
										BoolValue = false},
								new BinaryConfigurationFileItem() {
										Type = ItemType.String,
										Key = "FirstPartyUrlPattern",
										HasKey = true,
										StringValue = "^https:\\/\\/(publisher\\.example|pages\\.publisher\\.example|imagehost\\.example)\\/.*",
										Int32Value = 0,
										BoolValue = false},
								new BinaryConfigurationFileItem() {
										Type = ItemType.String,
										Key = "ImageCacheUrl",
										HasKey = true,
										StringValue = "https://imagehost.example/microsoft-power-apps-images/{0}.jpg",
										Int32Value = 0,
										BoolValue = false},
								new BinaryConfigurationFileItem() {
										Type = ItemType.String,
										Key = "FeedbackReportUrl",
										HasKey = true,
										StringValue = "https://publisher.example/powerapps/contributing/",
										Int32Value = 0,
										BoolValue = false},
								new BinaryConfigurationFileItem() {
										Type = ItemType.String,
										Key = "ContributingUrl",
										HasKey = true,
										StringValue = "https://publisher.example/powerapps/contributing",
										Int32Value = 0,
										BoolValue = false},
								new BinaryConfigurationFileItem() {
										Type = ItemType.String,
										Key = "ContactInfoUrl",
										HasKey = true,
										StringValue = "https://publisher.example/contact",
										Int32Value = 0,
										BoolValue = false},
								new BinaryConfigurationFileItem() {
										Type = ItemType.String,
										Key = "RapidApiHost",
										HasKey = true,
										StringValue = "powerapps1.p.rapidapi.com",
										Int32Value = 0,
										BoolValue = false},
								new BinaryConfigurationFileItem() {
										Type = ItemType.String,
										Key = "RapidApiKey",
										HasKey = true,
										StringValue = "<RAPIDAPI_KEY>",
										Int32Value = 0,
										BoolValue = false},
								new BinaryConfigurationFileItem() {
										Type = ItemType.Dictionary,
										Key = "NewsConfiguration",
										HasKey = true,
										StringValue = null,
										Int32Value = 0,
										BoolValue = false,
										ChildItems = new BinaryConfigurationFileItem[] {
													new BinaryConfigurationFileItem() {
															// Both news flags, SeparateTodayNews and
															// ShowFakeNews, are false.
															Type = ItemType.Bool,
															Key = "SeparateTodayNews",
															HasKey = true,
															StringValue = null,
															Int32Value = 0,
															BoolValue = false},
													new BinaryConfigurationFileItem() {
															Type = ItemType.Bool,
															Key = "ShowFakeNews",
															HasKey = true,
															StringValue = null,
															Int32Value = 0,
															BoolValue = false}}},
								new BinaryConfigurationFileItem() {
										Type = ItemType.Dictionary,
										Key = "NewsletterConfiguration",
										HasKey = true,
										StringValue = null,
										Int32Value = 0,
										BoolValue = false,
										ChildItems = new BinaryConfigurationFileItem[] {
													new BinaryConfigurationFileItem() {
															// The newsletter group nests three kinds of value
															// under one key: two strings and a List of integers.
															Type = ItemType.String,
															Key = "CreateSubscriberEndpoint",
															HasKey = true,
															StringValue = "https://publisher.example/wp-json/wp/v2/wpo_mailster",
															Int32Value = 0,
															BoolValue = false},
													new BinaryConfigurationFileItem() {
															Type = ItemType.String,
															Key = "APIKey",
															HasKey = true,
															StringValue = "<NEWSLETTER_API_KEY>",
															Int32Value = 0,
															BoolValue = false},
													new BinaryConfigurationFileItem() {
															Type = ItemType.List,
															Key = "ListIds",
															HasKey = true,
															StringValue = null,
															Int32Value = 0,
															BoolValue = false,
															ChildItems = new BinaryConfigurationFileItem[] {
																		new BinaryConfigurationFileItem() {
																				// List entries have no key (HasKey false), so only
																				// their position in the array identifies them.
																				// ListIds is therefore the sequence 1, then 5.
																				Type = ItemType.Int32,
																				Key = string.Empty,
																				HasKey = false,
																				StringValue = null,
																				Int32Value = 1,
																				BoolValue = false},
																		new BinaryConfigurationFileItem() {
																				Type = ItemType.Int32,
																				Key = string.Empty,
																				HasKey = false,
																				StringValue = null,
																				Int32Value = 5,
																				BoolValue = false}}}}},
								new BinaryConfigurationFileItem() {
										Type = ItemType.Dictionary,
										Key = "CacheConfiguration",
										HasKey = true,
										StringValue = null,
										Int32Value = 0,
										BoolValue = false,
										ChildItems = new BinaryConfigurationFileItem[] {
													new BinaryConfigurationFileItem() {
															// The cache values are plain integers: 1 under a key
															// that names days, and 1800 for DefaultExpiry, whose
															// unit the tree does not record.
															Type = ItemType.Int32,
															Key = "DefaultMaxRetentionTimeInDays",
															HasKey = true,
															StringValue = null,
															Int32Value = 1,
															BoolValue = false},
													new BinaryConfigurationFileItem() {
															Type = ItemType.Int32,
															Key = "DefaultExpiry",
															HasKey = true,
															StringValue = null,
															Int32Value = 1800,
															BoolValue = false}}},
								new BinaryConfigurationFileItem() {
										Type = ItemType.String,
										Key = "Market",
										HasKey = true,
										StringValue = "pt-br",
										Int32Value = 0,
										BoolValue = false},
								new BinaryConfigurationFileItem() {
										Type = ItemType.Dictionary,
										Key = "Overrides",
										HasKey = true,
										StringValue = null,
										Int32Value = 0,
										BoolValue = false}}};
			// Children are attached to the root only now, after both top-level slots are filled.
			// Parsing before this step would give ParseItem a root with no children.
			nativeItem.ChildItems = __nativeRootItem1;
			// The parsed result goes into the field, so the null check in GetDictionary passes on
			// later calls and the tree is not built again.
			this.dictionary = DictionaryConfigurationItem.ParseItem(nativeItem);
		}
	}
}
