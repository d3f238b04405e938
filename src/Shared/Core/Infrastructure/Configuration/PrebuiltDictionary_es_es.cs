/*
 * Builds a fixed configuration tree in code and hands it out as a parsed
 * DictionaryConfigurationItem. The first call to GetDictionary runs InitializeDictionary, which
 * nests BinaryConfigurationFileItem nodes into one literal and passes the root to
 * DictionaryConfigurationItem.ParseItem. The result is cached in a private field, so every later
 * call returns that same parsed object. Under the root sit two branches: Manifest holds the data
 * source endpoints, networking numbers and feature switches, and Custom holds app-level strings,
 * nested settings and a Market value of "es-es".
 */
namespace Shared.Core.Infrastructure.Configuration;

/// <summary>
/// Gives no way to replace or reload the cached result. To change any value, edit the literal in
/// InitializeDictionary and rebuild.
/// </summary>
public class PrebuiltDictionary_es_es
{
	/// <summary>
	/// Stays null until the first GetDictionary call finishes, and is set only by
	/// InitializeDictionary. Null therefore means the tree has not been built yet.
	/// </summary>
	private DictionaryConfigurationItem dictionary;

	/// <summary>
	/// Returns the cached parsed tree and builds it on the first call. No method here resets the
	/// field, so each caller after the first gets the same instance, and a change made to it by one
	/// caller is seen by all.
	/// </summary>
	public DictionaryConfigurationItem GetDictionary()
	{
		// A null field is the only cue that the tree must be built. If a build attempt fails, the
		// field is still null, so the next call tries again.
		if (dictionary == null)
		{
			// Fills the field as a side effect and returns nothing, which is why the return below
			// reads the field and not a result.
			InitializeDictionary();
		}
		// Once InitializeDictionary has returned without throwing, this is never null, because the
		// parsed root is assigned at the end of that method.
		return dictionary;
	}

	/// <summary>
	/// Called only from GetDictionary. It builds the raw tree first and converts it after, so a
	/// failure anywhere leaves the field as it was.
	/// </summary>
	private void InitializeDictionary()
	{
		// The whole tree is one object initializer. Every node sets all seven properties, and the
		// property that matches its Type carries the data. Children sit in ChildItems arrays in
		// source order, and leaf nodes use null ChildItems. The root has an empty Key and HasKey
		// false because nothing holds it by name.
		var binaryDictionary = new BinaryConfigurationFileItem
		{
			Type = ItemType.Dictionary,
			Key = string.Empty,
			HasKey = false,
			StringValue = null,
			Int32Value = 0,
			BoolValue = false,
			ChildItems = new[]
			{
				new BinaryConfigurationFileItem
				{
					// Manifest groups three keyed dictionaries in this order: DataSources,
					// Networking and Features. Each is reached by its Key string, so renaming a
					// key here changes the path a reader must use.
					Type = ItemType.Dictionary,
					Key = "Manifest",
					HasKey = true,
					StringValue = null,
					Int32Value = 0,
					BoolValue = false,
					ChildItems = new[]
					{
						new BinaryConfigurationFileItem
						{
							// DataSources holds thirteen endpoint dictionaries. Each one has
							// exactly two String children, Type and URLTemplate, and every Type
							// value is "GET". Adding an endpoint means copying that same two-child
							// shape under a new key.
							Type = ItemType.Dictionary,
							Key = "DataSources",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new[]
							{
								new BinaryConfigurationFileItem
								{
									// Topics, Sponsorships and Newsletters use templates with no
									// brace tokens, so their addresses are fixed strings ending in
									// a slash.
									Type = ItemType.Dictionary,
									Key = "TopicsEndpoint",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = new[]
									{
										new BinaryConfigurationFileItem
										{
											// The request method is stored as a plain string, not
											// as an enum or an Int32 node. Whatever reads it gets
											// the text exactly as written here.
											Type = ItemType.String,
											Key = "Type",
											HasKey = true,
											StringValue = "GET",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										},
										new BinaryConfigurationFileItem
										{
											Type = ItemType.String,
											Key = "URLTemplate",
											HasKey = true,
											StringValue = "https://rapidapi.p.rapidapi.com/topics/",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										}
									}
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.Dictionary,
									Key = "SponsorshipsEndpoint",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = new[]
									{
										new BinaryConfigurationFileItem
										{
											// The sponsorships template adds a fixed "today"
											// segment to its path. Like the topics entry, it
											// carries no tokens to fill in.
											Type = ItemType.String,
											Key = "Type",
											HasKey = true,
											StringValue = "GET",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										},
										new BinaryConfigurationFileItem
										{
											Type = ItemType.String,
											Key = "URLTemplate",
											HasKey = true,
											StringValue = "https://rapidapi.p.rapidapi.com/sponsorships/today/",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										}
									}
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.Dictionary,
									Key = "NewslettersEndpoint",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = new[]
									{
										new BinaryConfigurationFileItem
										{
											// The newsletters template is the last of the three
											// fixed addresses. The four entries that follow all
											// add {Path} and {Page} tokens.
											Type = ItemType.String,
											Key = "Type",
											HasKey = true,
											StringValue = "GET",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										},
										new BinaryConfigurationFileItem
										{
											Type = ItemType.String,
											Key = "URLTemplate",
											HasKey = true,
											StringValue = "https://rapidapi.p.rapidapi.com/newsletters/",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										}
									}
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.Dictionary,
									Key = "NewsEndpoint",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = new[]
									{
										new BinaryConfigurationFileItem
										{
											// The template has two named tokens. If each token
											// were replaced by its value, Path "apps" and Page 2
											// would give a path ending in /news/apps/page/2/. The
											// literal slashes around the tokens stay in place
											// whether or not a token is filled.
											Type = ItemType.String,
											Key = "Type",
											HasKey = true,
											StringValue = "GET",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										},
										new BinaryConfigurationFileItem
										{
											Type = ItemType.String,
											Key = "URLTemplate",
											HasKey = true,
											StringValue = "https://rapidapi.p.rapidapi.com/news/{Path}/page/{Page}/",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										}
									}
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.Dictionary,
									Key = "LearningEndpoint",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = new[]
									{
										new BinaryConfigurationFileItem
										{
											// Learning has the same shape as News: a section name,
											// then {Path}, then a page segment with {Page}.
											Type = ItemType.String,
											Key = "Type",
											HasKey = true,
											StringValue = "GET",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										},
										new BinaryConfigurationFileItem
										{
											Type = ItemType.String,
											Key = "URLTemplate",
											HasKey = true,
											StringValue = "https://rapidapi.p.rapidapi.com/learning/{Path}/page/{Page}/",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										}
									}
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.Dictionary,
									Key = "SamplesEndpoint",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = new[]
									{
										new BinaryConfigurationFileItem
										{
											// Samples keeps the {Path}/page/{Page}/ tail, and only
											// the first path segment differs from the entries
											// around it.
											Type = ItemType.String,
											Key = "Type",
											HasKey = true,
											StringValue = "GET",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										},
										new BinaryConfigurationFileItem
										{
											Type = ItemType.String,
											Key = "URLTemplate",
											HasKey = true,
											StringValue = "https://rapidapi.p.rapidapi.com/samples/{Path}/page/{Page}/",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										}
									}
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.Dictionary,
									Key = "CommunitiesEndpoint",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = new[]
									{
										new BinaryConfigurationFileItem
										{
											// Communities follows the same token pattern. Anything
											// that fills templates by token name works for it
											// unchanged.
											Type = ItemType.String,
											Key = "Type",
											HasKey = true,
											StringValue = "GET",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										},
										new BinaryConfigurationFileItem
										{
											Type = ItemType.String,
											Key = "URLTemplate",
											HasKey = true,
											StringValue = "https://rapidapi.p.rapidapi.com/communities/{Path}/page/{Page}/",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										}
									}
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.Dictionary,
									Key = "FunctionsEndpoint",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = new[]
									{
										new BinaryConfigurationFileItem
										{
											// Functions uses the same pattern. These five
											// paginated entries differ only in their leading
											// segment.
											Type = ItemType.String,
											Key = "Type",
											HasKey = true,
											StringValue = "GET",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										},
										new BinaryConfigurationFileItem
										{
											Type = ItemType.String,
											Key = "URLTemplate",
											HasKey = true,
											StringValue = "https://rapidapi.p.rapidapi.com/functions/{Path}/page/{Page}/",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										}
									}
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.Dictionary,
									Key = "PeopleEndpoint",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = new[]
									{
										new BinaryConfigurationFileItem
										{
											// People follows the same token pattern as the four
											// paginated entries before it.
											Type = ItemType.String,
											Key = "Type",
											HasKey = true,
											StringValue = "GET",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										},
										new BinaryConfigurationFileItem
										{
											Type = ItemType.String,
											Key = "URLTemplate",
											HasKey = true,
											StringValue = "https://rapidapi.p.rapidapi.com/people/{Path}/page/{Page}/",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										}
									}
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.Dictionary,
									Key = "FutureEventsEndpoint",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = new[]
									{
										new BinaryConfigurationFileItem
										{
											// Future and past events add a second fixed segment
											// before {Path}. These two templates are one segment
											// deeper than the Events template below.
											Type = ItemType.String,
											Key = "Type",
											HasKey = true,
											StringValue = "GET",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										},
										new BinaryConfigurationFileItem
										{
											Type = ItemType.String,
											Key = "URLTemplate",
											HasKey = true,
											StringValue = "https://rapidapi.p.rapidapi.com/events/future/{Path}/page/{Page}/",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										}
									}
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.Dictionary,
									Key = "PastEventsEndpoint",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = new[]
									{
										new BinaryConfigurationFileItem
										{
											// Past events mirrors future events, with "past" as
											// the second fixed segment.
											Type = ItemType.String,
											Key = "Type",
											HasKey = true,
											StringValue = "GET",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										},
										new BinaryConfigurationFileItem
										{
											Type = ItemType.String,
											Key = "URLTemplate",
											HasKey = true,
											StringValue = "https://rapidapi.p.rapidapi.com/events/past/{Path}/page/{Page}/",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										}
									}
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.Dictionary,
									Key = "EventsEndpoint",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = new[]
									{
										new BinaryConfigurationFileItem
										{
											// Events has no future or past segment. Its template
											// is the shorter form of the two above.
											Type = ItemType.String,
											Key = "Type",
											HasKey = true,
											StringValue = "GET",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										},
										new BinaryConfigurationFileItem
										{
											Type = ItemType.String,
											Key = "URLTemplate",
											HasKey = true,
											StringValue = "https://rapidapi.p.rapidapi.com/events/{Path}/page/{Page}/",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										}
									}
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.Dictionary,
									Key = "UrlEndpoint",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = new[]
									{
										new BinaryConfigurationFileItem
										{
											// The whole URLTemplate is the single token {Url}, so
											// the full address comes from whatever value fills
											// that token. It is the only template with no host or
											// path of its own.
											Type = ItemType.String,
											Key = "Type",
											HasKey = true,
											StringValue = "GET",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										},
										new BinaryConfigurationFileItem
										{
											Type = ItemType.String,
											Key = "URLTemplate",
											HasKey = true,
											StringValue = "{Url}",
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										}
									}
								}
							}
						},
						new BinaryConfigurationFileItem
						{
							Type = ItemType.Dictionary,
							Key = "Networking",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new[]
							{
								new BinaryConfigurationFileItem
								{
									// The Networking values are stored as raw Int32 nodes, and no
									// unit is recorded in the tree. RetryCount is 0 while
									// RetryDelay still holds 5, so both keys are always present
									// for a reader to look up.
									Type = ItemType.Int32,
									Key = "Timeout",
									HasKey = true,
									StringValue = null,
									Int32Value = 10,
									BoolValue = false,
									ChildItems = null
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.Int32,
									Key = "RetryCount",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = null
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.Int32,
									Key = "RetryDelay",
									HasKey = true,
									StringValue = null,
									Int32Value = 5,
									BoolValue = false,
									ChildItems = null
								}
							}
						},
						new BinaryConfigurationFileItem
						{
							Type = ItemType.Dictionary,
							Key = "Features",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new[]
							{
								new BinaryConfigurationFileItem
								{
									// Each feature is a dictionary with one Bool child named
									// Enabled, so a switch is read as Features, then the feature
									// key, then Enabled.
									Type = ItemType.Dictionary,
									Key = "TopicPromoCards",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = new[]
									{
										new BinaryConfigurationFileItem
										{
											// BoolValue false here is the setting itself, so
											// TopicPromoCards is off. A Bool node with false looks
											// the same as one left at its default, and only the
											// Type field shows that the value is meant.
											Type = ItemType.Bool,
											Key = "Enabled",
											HasKey = true,
											StringValue = null,
											Int32Value = 0,
											BoolValue = false,
											ChildItems = null
										}
									}
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.Dictionary,
									Key = "PromptToRate",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = new[]
									{
										new BinaryConfigurationFileItem
										{
											// PromptToRate is switched on by BoolValue true. Of
											// the three features, only TopicPromoCards is off.
											Type = ItemType.Bool,
											Key = "Enabled",
											HasKey = true,
											StringValue = null,
											Int32Value = 0,
											BoolValue = true,
											ChildItems = null
										}
									}
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.Dictionary,
									Key = "WelcomeExperience",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = new[]
									{
										new BinaryConfigurationFileItem
										{
											// WelcomeExperience is on, and it is the last child of
											// Features and so the last node in the Manifest
											// branch.
											Type = ItemType.Bool,
											Key = "Enabled",
											HasKey = true,
											StringValue = null,
											Int32Value = 0,
											BoolValue = true,
											ChildItems = null
										}
									}
								}
							}
						}
					}
				},
				new BinaryConfigurationFileItem
				{
					Type = ItemType.Dictionary,
					Key = "Custom",
					HasKey = true,
					StringValue = null,
					Int32Value = 0,
					BoolValue = false,
					ChildItems = new[]
					{
						new BinaryConfigurationFileItem
						{
							// Custom holds values specific to this app. FirstPartyUrlPattern is a
							// regular expression written in a regular string literal, so each
							// doubled backslash reaches the regex engine as one. The engine sees
							// ^https:\/\/(...)\/.* and matches any path on the three listed hosts.
							// ImageCacheUrl has the positional {0} form of a composite format
							// string, unlike the named tokens in the feed templates.
							// ExcludedTopics is a String node whose StringValue is null. Overrides
							// is a Dictionary whose ChildItems is null. Both are present as keys
							// but carry no value.
							Type = ItemType.String,
							Key = "PrivacyStatementLink",
							HasKey = true,
							StringValue = "https://publisher.example/privacy-policy",
							Int32Value = 0,
							BoolValue = false,
							ChildItems = null
						},
						new BinaryConfigurationFileItem
						{
							Type = ItemType.String,
							Key = "AppTopic",
							HasKey = true,
							StringValue = "Power Apps",
							Int32Value = 0,
							BoolValue = false,
							ChildItems = null
						},
						new BinaryConfigurationFileItem
						{
							Type = ItemType.String,
							Key = "ExcludedTopics",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = null
						},
						new BinaryConfigurationFileItem
						{
							Type = ItemType.String,
							Key = "GitHubRepository",
							HasKey = true,
							StringValue = "https://github.com/sample-publisher/powerapps",
							Int32Value = 0,
							BoolValue = false,
							ChildItems = null
						},
						new BinaryConfigurationFileItem
						{
							Type = ItemType.String,
							Key = "FirstPartyUrlPattern",
							HasKey = true,
							StringValue = "^https:\\/\\/(publisher\\.example|publisher-pages\\.example|imagehost\\.example)\\/.*",
							Int32Value = 0,
							BoolValue = false,
							ChildItems = null
						},
						new BinaryConfigurationFileItem
						{
							Type = ItemType.String,
							Key = "ImageCacheUrl",
							HasKey = true,
							StringValue = "https://imagehost.example/microsoft-power-apps-images/{0}.jpg",
							Int32Value = 0,
							BoolValue = false,
							ChildItems = null
						},
						new BinaryConfigurationFileItem
						{
							Type = ItemType.String,
							Key = "FeedbackReportUrl",
							HasKey = true,
							StringValue = "https://publisher.example/powerapps/contributing/",
							Int32Value = 0,
							BoolValue = false,
							ChildItems = null
						},
						new BinaryConfigurationFileItem
						{
							Type = ItemType.String,
							Key = "ContributingUrl",
							HasKey = true,
							StringValue = "https://publisher.example/powerapps/contributing",
							Int32Value = 0,
							BoolValue = false,
							ChildItems = null
						},
						new BinaryConfigurationFileItem
						{
							Type = ItemType.String,
							Key = "ContactInfoUrl",
							HasKey = true,
							StringValue = "https://publisher.example/contact",
							Int32Value = 0,
							BoolValue = false,
							ChildItems = null
						},
						new BinaryConfigurationFileItem
						{
							Type = ItemType.String,
							Key = "RapidApiHost",
							HasKey = true,
							StringValue = "powerapps1.p.rapidapi.com",
							Int32Value = 0,
							BoolValue = false,
							ChildItems = null
						},
						new BinaryConfigurationFileItem
						{
							Type = ItemType.String,
							Key = "RapidApiKey",
							HasKey = true,
							StringValue = "<RAPIDAPI_KEY>",
							Int32Value = 0,
							BoolValue = false,
							ChildItems = null
						},
						new BinaryConfigurationFileItem
						{
							Type = ItemType.Dictionary,
							Key = "NewsConfiguration",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new[]
							{
								new BinaryConfigurationFileItem
								{
									// Both news switches are Bool nodes set to false. They sit in
									// a nested dictionary under Custom, not under Manifest
									// Features, so they are reached by a different key path.
									Type = ItemType.Bool,
									Key = "SeparateTodayNews",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = null
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.Bool,
									Key = "ShowFakeNews",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = null
								}
							}
						},
						new BinaryConfigurationFileItem
						{
							Type = ItemType.Dictionary,
							Key = "NewsletterConfiguration",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new[]
							{
								new BinaryConfigurationFileItem
								{
									// The newsletter settings combine two String nodes with one
									// List node. The subscriber endpoint here is a full address
									// and is not taken from the DataSources templates.
									Type = ItemType.String,
									Key = "CreateSubscriberEndpoint",
									HasKey = true,
									StringValue = "https://publisher.example/wp-json/wp/v2/wpo_mailster",
									Int32Value = 0,
									BoolValue = false,
									ChildItems = null
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.String,
									Key = "APIKey",
									HasKey = true,
									StringValue = "<NEWSLETTER_API_KEY>",
									Int32Value = 0,
									BoolValue = false,
									ChildItems = null
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.List,
									Key = "ListIds",
									HasKey = true,
									StringValue = null,
									Int32Value = 0,
									BoolValue = false,
									ChildItems = new[]
									{
										new BinaryConfigurationFileItem
										{
											// List elements have an empty Key and HasKey false,
											// because they are found by position, not by name. The
											// two entries hold 1 and 5 in that order, so any
											// reader that indexes the list depends on this order.
											Type = ItemType.Int32,
											Key = string.Empty,
											HasKey = false,
											StringValue = null,
											Int32Value = 1,
											BoolValue = false,
											ChildItems = null
										},
										new BinaryConfigurationFileItem
										{
											Type = ItemType.Int32,
											Key = string.Empty,
											HasKey = false,
											StringValue = null,
											Int32Value = 5,
											BoolValue = false,
											ChildItems = null
										}
									}
								}
							}
						},
						new BinaryConfigurationFileItem
						{
							Type = ItemType.Dictionary,
							Key = "CacheConfiguration",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = new[]
							{
								new BinaryConfigurationFileItem
								{
									// Both cache values are Int32 nodes: 1 for the key named in
									// days and 1800 for DefaultExpiry, whose unit the tree does
									// not record.
									Type = ItemType.Int32,
									Key = "DefaultMaxRetentionTimeInDays",
									HasKey = true,
									StringValue = null,
									Int32Value = 1,
									BoolValue = false,
									ChildItems = null
								},
								new BinaryConfigurationFileItem
								{
									Type = ItemType.Int32,
									Key = "DefaultExpiry",
									HasKey = true,
									StringValue = null,
									Int32Value = 1800,
									BoolValue = false,
									ChildItems = null
								}
							}
						},
						new BinaryConfigurationFileItem
						{
							Type = ItemType.String,
							Key = "Market",
							HasKey = true,
							StringValue = "es-es",
							Int32Value = 0,
							BoolValue = false,
							ChildItems = null
						},
						new BinaryConfigurationFileItem
						{
							Type = ItemType.Dictionary,
							Key = "Overrides",
							HasKey = true,
							StringValue = null,
							Int32Value = 0,
							BoolValue = false,
							ChildItems = null
						}
					}
				}
			}
		};
		// ParseItem converts the finished raw tree into the form GetDictionary returns. The field
		// is assigned only after this returns, so an exception during the build or the parse
		// leaves it null.
		dictionary = DictionaryConfigurationItem.ParseItem(binaryDictionary);
	}
}
