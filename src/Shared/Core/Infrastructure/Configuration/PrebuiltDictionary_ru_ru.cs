/*
 * Builds a fixed, in-code configuration tree for the ru-ru market and hands it out as a parsed
 * DictionaryConfigurationItem. GetDictionary is the only public entry point. On its first call it
 * runs InitializeDictionary, which builds a nested BinaryConfigurationFileItem tree from literals,
 * passes the root to DictionaryConfigurationItem.ParseItem and caches the result in a private
 * field. Later calls return that cached object without rebuilding. The tree has two top-level
 * branches: a manifest with data-source endpoints, networking numbers and feature switches, and a
 * custom section with app-level strings, nested option groups and the market code.
 */
using System;
using System.Collections.Generic;

namespace Shared.Core.Infrastructure.Configuration
{
    /// <summary>
    /// There is no constructor logic and no static member, so each instance starts with an empty
    /// cache. Each instance builds its own copy of the tree from the same literals the first time
    /// GetDictionary is called on it. Two instances therefore hand back two separate
    /// DictionaryConfigurationItem objects, while callers that share one instance share one object.
    /// </summary>
    public class PrebuiltDictionary_ru_ru
    {
        /// <summary>
        /// Holds the parsed result of the literal tree. It is null until the first GetDictionary
        /// call and is assigned only inside InitializeDictionary. That null state is the only
        /// marker that the build has not happened yet, so no separate flag has to be kept in step
        /// with it.
        /// </summary>
        private DictionaryConfigurationItem dictionary;

        /// <summary>
        /// Builds the configuration lazily on first use. On the first call the field is null, so
        /// InitializeDictionary runs and fills it, and that object is returned. On every later call
        /// the build is skipped and the same instance is returned, so repeated calls cost only a
        /// null check.
        /// </summary>
        public DictionaryConfigurationItem GetDictionary()
        {
            // This null check is the only guard on the build. If ParseItem ever returned null, the
            // field would stay null, and the whole tree would be built and parsed again on the
            // next call.
            if (dictionary == null)
            {
                // InitializeDictionary assigns the field only as its last step, after the whole
                // literal has been built. If building or ParseItem throws, the field stays null
                // and the exception reaches the caller of GetDictionary. A later call then runs
                // the build again.
                InitializeDictionary();
            }
            // Once the field is non-null, nothing in this class reassigns it, so this reference
            // stays the same for the lifetime of the instance.
            return dictionary;
        }

        /// <summary>
        /// Produces the tree from literals alone, reading no input, then converts it in one step.
        /// Each node sets all six value fields: the field that matches its Type holds the value,
        /// and the rest stay null, 0 or false. So a String node with a null StringValue, as
        /// ExcludedTopics is, still counts as a String. C# escaping applies inside these literals.
        /// FirstPartyUrlPattern is written with doubled backslashes, so each \\/ in source becomes
        /// \/ in the stored regular-expression text. ImageCacheUrl holds a positional {0} token
        /// rather than the named tokens used by the endpoint templates.
        /// </summary>
        private void InitializeDictionary()
        {
            // The root is an unkeyed Dictionary (HasKey false) with two keyed dictionary children,
            // Manifest and Custom. Inside Manifest, DataSources holds thirteen endpoint entries,
            // each a dictionary with exactly two String children: Type, set to GET, and
            // URLTemplate. The templates hold the literal tokens {Path}, {Page} or {Url}, which
            // this class never substitutes. Networking holds three Int32 entries: Timeout 10,
            // RetryCount 0 and RetryDelay 5. Features holds three switches, each a dictionary with
            // one Bool Enabled child: TopicPromoCards false, PromptToRate true and
            // WelcomeExperience true.
            BinaryConfigurationFileItem item = new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "", HasKey = false, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
            {
                new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "Manifest", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                {
                    new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "DataSources", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                    {
                        new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "TopicsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/topics/", Int32Value = 0, BoolValue = false, ChildItems = null }
                        }},
                        new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "SponsorshipsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/sponsorships/today/", Int32Value = 0, BoolValue = false, ChildItems = null }
                        }},
                        new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "NewslettersEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/newsletters/", Int32Value = 0, BoolValue = false, ChildItems = null }
                        }},
                        new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "NewsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/news/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false, ChildItems = null }
                        }},
                        new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "LearningEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/learning/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false, ChildItems = null }
                        }},
                        new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "SamplesEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/samples/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false, ChildItems = null }
                        }},
                        new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "CommunitiesEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/communities/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false, ChildItems = null }
                        }},
                        new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "FunctionsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/functions/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false, ChildItems = null }
                        }},
                        new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "PeopleEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/people/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false, ChildItems = null }
                        }},
                        new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "FutureEventsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/events/future/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false, ChildItems = null }
                        }},
                        new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "PastEventsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/events/past/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false, ChildItems = null }
                        }},
                        new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "EventsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/events/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false, ChildItems = null }
                        }},
                        new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "UrlEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
                            new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "{Url}", Int32Value = 0, BoolValue = false, ChildItems = null }
                        }}
                    }},
                    new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "Networking", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                    {
                        new BinaryConfigurationFileItem() { Type = ItemType.Int32, Key = "Timeout", HasKey = true, StringValue = null, Int32Value = 10, BoolValue = false, ChildItems = null },
                        new BinaryConfigurationFileItem() { Type = ItemType.Int32, Key = "RetryCount", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = null },
                        new BinaryConfigurationFileItem() { Type = ItemType.Int32, Key = "RetryDelay", HasKey = true, StringValue = null, Int32Value = 5, BoolValue = false, ChildItems = null }
                    }},
                    new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "Features", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                    {
                        new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "TopicPromoCards", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem() { Type = ItemType.Bool, Key = "Enabled", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = null }
                        }},
                        new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "PromptToRate", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem() { Type = ItemType.Bool, Key = "Enabled", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = true, ChildItems = null }
                        }},
                        new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "WelcomeExperience", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem() { Type = ItemType.Bool, Key = "Enabled", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = true, ChildItems = null }
                        }}
                    }}
                }},
                new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "Custom", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                {
                    new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "PrivacyStatementLink", HasKey = true, StringValue = "https://brightfeed.example/privacy-policy", Int32Value = 0, BoolValue = false, ChildItems = null },
                    new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "AppTopic", HasKey = true, StringValue = "Power Apps", Int32Value = 0, BoolValue = false, ChildItems = null },
                    new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "ExcludedTopics", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = null },
                    new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "GitHubRepository", HasKey = true, StringValue = "https://github.com/brightfeed/powerapps", Int32Value = 0, BoolValue = false, ChildItems = null },
                    new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "FirstPartyUrlPattern", HasKey = true, StringValue = "^https:\\/\\/(brightfeed\\.example|pages\\.brightfeed\\.example|images\\.brightfeed\\.example)\\/.*", Int32Value = 0, BoolValue = false, ChildItems = null },
                    new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "ImageCacheUrl", HasKey = true, StringValue = "https://images.brightfeed.example/microsoft-power-apps-images/{0}.jpg", Int32Value = 0, BoolValue = false, ChildItems = null },
                    new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "FeedbackReportUrl", HasKey = true, StringValue = "https://brightfeed.example/powerapps/contributing/", Int32Value = 0, BoolValue = false, ChildItems = null },
                    new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "ContributingUrl", HasKey = true, StringValue = "https://brightfeed.example/powerapps/contributing", Int32Value = 0, BoolValue = false, ChildItems = null },
                    new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "ContactInfoUrl", HasKey = true, StringValue = "https://brightfeed.example/contact", Int32Value = 0, BoolValue = false, ChildItems = null },
                    new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "RapidApiHost", HasKey = true, StringValue = "powerapps1.p.rapidapi.com", Int32Value = 0, BoolValue = false, ChildItems = null },
                    new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "RapidApiKey", HasKey = true, StringValue = "YOUR_RAPIDAPI_KEY", Int32Value = 0, BoolValue = false, ChildItems = null },
                    new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "NewsConfiguration", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                    {
                        new BinaryConfigurationFileItem() { Type = ItemType.Bool, Key = "SeparateTodayNews", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = null },
                        new BinaryConfigurationFileItem() { Type = ItemType.Bool, Key = "ShowFakeNews", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = null }
                    }},
                    new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "NewsletterConfiguration", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                    {
                        new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "CreateSubscriberEndpoint", HasKey = true, StringValue = "https://brightfeed.example/wp-json/wp/v2/wpo_mailster", Int32Value = 0, BoolValue = false, ChildItems = null },
                        new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "APIKey", HasKey = true, StringValue = "YOUR_NEWSLETTER_API_KEY", Int32Value = 0, BoolValue = false, ChildItems = null },
                        new BinaryConfigurationFileItem() { Type = ItemType.List, Key = "ListIds", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem() { Type = ItemType.Int32, Key = "", HasKey = false, StringValue = null, Int32Value = 1, BoolValue = false, ChildItems = null },
                            new BinaryConfigurationFileItem() { Type = ItemType.Int32, Key = "", HasKey = false, StringValue = null, Int32Value = 5, BoolValue = false, ChildItems = null }
                        }}
                    }},
                    new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "CacheConfiguration", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[]
                    {
                        new BinaryConfigurationFileItem() { Type = ItemType.Int32, Key = "DefaultMaxRetentionTimeInDays", HasKey = true, StringValue = null, Int32Value = 1, BoolValue = false, ChildItems = null },
                        new BinaryConfigurationFileItem() { Type = ItemType.Int32, Key = "DefaultExpiry", HasKey = true, StringValue = null, Int32Value = 1800, BoolValue = false, ChildItems = null }
                    }},
                    new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Market", HasKey = true, StringValue = "ru-ru", Int32Value = 0, BoolValue = false, ChildItems = null },
                    new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "Overrides", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = null }
                }}
            }};
            // Hands the finished root to ParseItem and stores what it returns in the field that
            // GetDictionary checks. The Custom branch in this root has three shapes worth noting.
            // Overrides is a Dictionary whose ChildItems is null rather than an empty array.
            // NewsletterConfiguration.ListIds is a List of two unkeyed Int32 nodes, 1 then 5, told
            // apart only by their order. CacheConfiguration holds DefaultMaxRetentionTimeInDays 1
            // and DefaultExpiry 1800. Market is the String ru-ru, matching the class name suffix,
            // and the remaining Custom entries are plain keyed String nodes.
            dictionary = DictionaryConfigurationItem.ParseItem(item);
        }
    }
}
