/*
 * Builds in code the configuration tree for the zh-tw market and parses it once into a
 * DictionaryConfigurationItem. GetDictionary returns the cached result, calling
 * InitializeDictionary first while the field is still null. That method nests
 * BinaryConfigurationFileItem nodes and hands the root to DictionaryConfigurationItem.ParseItem.
 * The root has two keyed dictionaries, Manifest and Custom, the same keys the prebuilt
 * configuration manager reads from a market's dictionary. Manifest groups endpoint templates,
 * networking integers and feature switches, while Custom holds market-specific strings, option
 * dictionaries and the Market string itself.
 */
using System;
using System.Collections.Generic;

namespace Shared.Core.Infrastructure.Configuration
{
    /// <summary>
    /// Each instance owns its own cache because the field is not static. Two instances each build
    /// and parse a separate tree, and neither sees the other's result. The class declares no
    /// constructor, so creating it does no work until GetDictionary is first called.
    /// </summary>
    public class PrebuiltDictionary_zh_tw
    {
        /// <summary>
        /// Null until InitializeDictionary assigns the parsed root. Only that method writes the
        /// field and GetDictionary only reads it, so after one successful build every call returns
        /// this same object.
        /// </summary>
        private DictionaryConfigurationItem dictionary;

        /// <summary>
        /// Builds on demand: the first call constructs and parses the whole tree, and later calls
        /// cost only a null check.
        /// </summary>
        public DictionaryConfigurationItem GetDictionary()
        {
            // The null test is the only guard. If ParseItem ever returned null, the field would
            // stay null, and each later call would build and parse the whole tree again instead of
            // using a cached result.
            if (dictionary == null)
            {
                InitializeDictionary();
            }
            return dictionary;
        }

        /// <summary>
        /// Builds the whole tree as one nested object-initializer expression and parses it at the
        /// end; only the parsed result is kept in the field. Initializer assignments run after the
        /// constructor body, so each StringValue = null overwrites the constructor's empty string.
        /// Their order inside the braces does not matter, as FeedbackReportUrl shows by setting
        /// StringValue before HasKey. Omitted members keep their defaults: Key and StringValue
        /// empty, Int32Value 0, BoolValue false, Type the enum's zero value, and ChildItems null.
        /// </summary>
        private void InitializeDictionary()
        {
            // Root node: a Dictionary that is not the value of any entry, so HasKey is false and
            // Key is empty. Its Int32Value and BoolValue are set but unused, because
            // CreateConfigurationItem reads neither field for a Dictionary node. Its two children,
            // Manifest and Custom, are the first level a caller reaches when looking things up in
            // the parsed result.
            BinaryConfigurationFileItem root = new BinaryConfigurationFileItem()
            {
                Type = ItemType.Dictionary,
                Key = string.Empty,
                HasKey = false,
                StringValue = null,
                Int32Value = 0,
                BoolValue = false,
                ChildItems = new BinaryConfigurationFileItem[]
                {
                    new BinaryConfigurationFileItem()
                    {
                        // Manifest subtree, the key whose dictionary the configuration manager
                        // passes to AppManifest. It has three keyed children: DataSources with
                        // thirteen endpoint entries, Networking with three integers and Features
                        // with three switches. A full lookup path runs Manifest, DataSources, an
                        // endpoint key, then Type or URLTemplate. Renaming any level therefore
                        // changes the path that every reader of that value must use.
                        Type = ItemType.Dictionary,
                        Key = "Manifest",
                        HasKey = true,
                        StringValue = null,
                        Int32Value = 0,
                        BoolValue = false,
                        ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem()
                            {
                                // Every entry below is a keyed Dictionary with exactly two String
                                // children, Type and URLTemplate, in that order, and every Type is
                                // GET. The keys Type and URLTemplate repeat in each block and are
                                // unique only within their endpoint, so the endpoint key has to be
                                // resolved first. To add an endpoint, copy a whole block and give
                                // it a new key; leaving out either child means that key is simply
                                // absent from the new entry.
                                Type = ItemType.Dictionary,
                                Key = "DataSources",
                                HasKey = true,
                                StringValue = null,
                                Int32Value = 0,
                                BoolValue = false,
                                ChildItems = new BinaryConfigurationFileItem[]
                                {
                                    new BinaryConfigurationFileItem()
                                    {
                                        // TopicsEndpoint opens the list. Its template has no
                                        // braced tokens, and neither do the Sponsorships and
                                        // Newsletters templates after it, so these three are
                                        // complete addresses as written.
                                        Type = ItemType.Dictionary,
                                        Key = "TopicsEndpoint",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = new BinaryConfigurationFileItem[]
                                        {
                                            new BinaryConfigurationFileItem()
                                            {
                                                // The request method is stored as a String node
                                                // holding text, not as an enum or a separate node
                                                // type. Nothing in this class checks its spelling or
                                                // limits it to known methods, so any value written
                                                // here is carried into the parsed tree as it stands.
                                                Type = ItemType.String,
                                                Key = "Type",
                                                HasKey = true,
                                                StringValue = "GET",
                                                Int32Value = 0,
                                                BoolValue = false,
                                                ChildItems = null
                                            },
                                            new BinaryConfigurationFileItem()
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
                                    new BinaryConfigurationFileItem()
                                    {
                                        Type = ItemType.Dictionary,
                                        Key = "SponsorshipsEndpoint",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = new BinaryConfigurationFileItem[]
                                        {
                                            new BinaryConfigurationFileItem()
                                            {
                                                // SponsorshipsEndpoint repeats the TopicsEndpoint
                                                // layout exactly, and only its key and URLTemplate
                                                // differ. Its template adds one more fixed path
                                                // segment after the resource name and still has no
                                                // tokens.
                                                Type = ItemType.String,
                                                Key = "Type",
                                                HasKey = true,
                                                StringValue = "GET",
                                                Int32Value = 0,
                                                BoolValue = false,
                                                ChildItems = null
                                            },
                                            new BinaryConfigurationFileItem()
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
                                    new BinaryConfigurationFileItem()
                                    {
                                        Type = ItemType.Dictionary,
                                        Key = "NewslettersEndpoint",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = new BinaryConfigurationFileItem[]
                                        {
                                            new BinaryConfigurationFileItem()
                                            {
                                                // NewslettersEndpoint is the last of the three
                                                // token-free entries. Its template ends with a
                                                // slash, as do twelve of the thirteen templates, all
                                                // but UrlEndpoint's.
                                                Type = ItemType.String,
                                                Key = "Type",
                                                HasKey = true,
                                                StringValue = "GET",
                                                Int32Value = 0,
                                                BoolValue = false,
                                                ChildItems = null
                                            },
                                            new BinaryConfigurationFileItem()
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
                                    new BinaryConfigurationFileItem()
                                    {
                                        Type = ItemType.Dictionary,
                                        Key = "NewsEndpoint",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = new BinaryConfigurationFileItem[]
                                        {
                                            new BinaryConfigurationFileItem()
                                            {
                                                // NewsEndpoint is the first of nine entries whose
                                                // templates contain both a {Path} and a {Page}
                                                // token. Each token fills a whole path segment, and
                                                // {Page} follows a fixed page segment. The nine
                                                // templates differ only in the fixed segments that
                                                // come before {Path}.
                                                Type = ItemType.String,
                                                Key = "Type",
                                                HasKey = true,
                                                StringValue = "GET",
                                                Int32Value = 0,
                                                BoolValue = false,
                                                ChildItems = null
                                            },
                                            new BinaryConfigurationFileItem()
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
                                    new BinaryConfigurationFileItem()
                                    {
                                        Type = ItemType.Dictionary,
                                        Key = "LearningEndpoint",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = new BinaryConfigurationFileItem[]
                                        {
                                            new BinaryConfigurationFileItem()
                                            {
                                                // LearningEndpoint has the same shape as
                                                // NewsEndpoint. A new paged resource can be added by
                                                // copying either block and changing only the key and
                                                // the fixed segment before {Path}.
                                                Type = ItemType.String,
                                                Key = "Type",
                                                HasKey = true,
                                                StringValue = "GET",
                                                Int32Value = 0,
                                                BoolValue = false,
                                                ChildItems = null
                                            },
                                            new BinaryConfigurationFileItem()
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
                                    new BinaryConfigurationFileItem()
                                    {
                                        Type = ItemType.Dictionary,
                                        Key = "SamplesEndpoint",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = new BinaryConfigurationFileItem[]
                                        {
                                            new BinaryConfigurationFileItem()
                                            {
                                                // SamplesEndpoint follows the same paged pattern,
                                                // with {Path} and {Page} in the same positions as in
                                                // the News and Learning templates.
                                                Type = ItemType.String,
                                                Key = "Type",
                                                HasKey = true,
                                                StringValue = "GET",
                                                Int32Value = 0,
                                                BoolValue = false,
                                                ChildItems = null
                                            },
                                            new BinaryConfigurationFileItem()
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
                                    new BinaryConfigurationFileItem()
                                    {
                                        Type = ItemType.Dictionary,
                                        Key = "CommunitiesEndpoint",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = new BinaryConfigurationFileItem[]
                                        {
                                            new BinaryConfigurationFileItem()
                                            {
                                                // CommunitiesEndpoint is another paged entry; in
                                                // every paged template {Page} is the final token,
                                                // directly before the trailing slash.
                                                Type = ItemType.String,
                                                Key = "Type",
                                                HasKey = true,
                                                StringValue = "GET",
                                                Int32Value = 0,
                                                BoolValue = false,
                                                ChildItems = null
                                            },
                                            new BinaryConfigurationFileItem()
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
                                    new BinaryConfigurationFileItem()
                                    {
                                        Type = ItemType.Dictionary,
                                        Key = "FunctionsEndpoint",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = new BinaryConfigurationFileItem[]
                                        {
                                            new BinaryConfigurationFileItem()
                                            {
                                                // FunctionsEndpoint is a further paged entry with
                                                // the same two children and token layout as those
                                                // before it.
                                                Type = ItemType.String,
                                                Key = "Type",
                                                HasKey = true,
                                                StringValue = "GET",
                                                Int32Value = 0,
                                                BoolValue = false,
                                                ChildItems = null
                                            },
                                            new BinaryConfigurationFileItem()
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
                                    new BinaryConfigurationFileItem()
                                    {
                                        Type = ItemType.Dictionary,
                                        Key = "PeopleEndpoint",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = new BinaryConfigurationFileItem[]
                                        {
                                            new BinaryConfigurationFileItem()
                                            {
                                                // PeopleEndpoint is the last paged entry with a
                                                // single fixed segment before {Path}. The three
                                                // event entries after it use two fixed segments
                                                // there, except EventsEndpoint.
                                                Type = ItemType.String,
                                                Key = "Type",
                                                HasKey = true,
                                                StringValue = "GET",
                                                Int32Value = 0,
                                                BoolValue = false,
                                                ChildItems = null
                                            },
                                            new BinaryConfigurationFileItem()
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
                                    new BinaryConfigurationFileItem()
                                    {
                                        Type = ItemType.Dictionary,
                                        Key = "FutureEventsEndpoint",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = new BinaryConfigurationFileItem[]
                                        {
                                            new BinaryConfigurationFileItem()
                                            {
                                                // FutureEventsEndpoint, PastEventsEndpoint and
                                                // EventsEndpoint share the same leading fixed
                                                // segment. The first two add one more segment before
                                                // {Path}, while EventsEndpoint goes straight to
                                                // {Path}. Only the keys tell them apart for lookup,
                                                // so each key must stay distinct.
                                                Type = ItemType.String,
                                                Key = "Type",
                                                HasKey = true,
                                                StringValue = "GET",
                                                Int32Value = 0,
                                                BoolValue = false,
                                                ChildItems = null
                                            },
                                            new BinaryConfigurationFileItem()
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
                                    new BinaryConfigurationFileItem()
                                    {
                                        Type = ItemType.Dictionary,
                                        Key = "PastEventsEndpoint",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = new BinaryConfigurationFileItem[]
                                        {
                                            new BinaryConfigurationFileItem()
                                            {
                                                // PastEventsEndpoint mirrors FutureEventsEndpoint,
                                                // differing only in its key and in the second fixed
                                                // segment of its template.
                                                Type = ItemType.String,
                                                Key = "Type",
                                                HasKey = true,
                                                StringValue = "GET",
                                                Int32Value = 0,
                                                BoolValue = false,
                                                ChildItems = null
                                            },
                                            new BinaryConfigurationFileItem()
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
                                    new BinaryConfigurationFileItem()
                                    {
                                        Type = ItemType.Dictionary,
                                        Key = "EventsEndpoint",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = new BinaryConfigurationFileItem[]
                                        {
                                            new BinaryConfigurationFileItem()
                                            {
                                                // EventsEndpoint has the shortest template of the
                                                // event family, with {Path} directly after the
                                                // shared segment.
                                                Type = ItemType.String,
                                                Key = "Type",
                                                HasKey = true,
                                                StringValue = "GET",
                                                Int32Value = 0,
                                                BoolValue = false,
                                                ChildItems = null
                                            },
                                            new BinaryConfigurationFileItem()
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
                                    new BinaryConfigurationFileItem()
                                    {
                                        Type = ItemType.Dictionary,
                                        Key = "UrlEndpoint",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = new BinaryConfigurationFileItem[]
                                        {
                                            new BinaryConfigurationFileItem()
                                            {
                                                // UrlEndpoint's template is the single token {Url},
                                                // with no fixed part and no trailing slash, so the
                                                // complete address is whatever replaces that token.
                                                // It is the only entry whose template is nothing but
                                                // a token.
                                                Type = ItemType.String,
                                                Key = "Type",
                                                HasKey = true,
                                                StringValue = "GET",
                                                Int32Value = 0,
                                                BoolValue = false,
                                                ChildItems = null
                                            },
                                            new BinaryConfigurationFileItem()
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
                                    },
                                }
                            },
                            new BinaryConfigurationFileItem()
                            {
                                Type = ItemType.Dictionary,
                                Key = "Networking",
                                HasKey = true,
                                StringValue = null,
                                Int32Value = 0,
                                BoolValue = false,
                                ChildItems = new BinaryConfigurationFileItem[]
                                {
                                    new BinaryConfigurationFileItem()
                                    {
                                        // Networking holds three Int32 leaves: Timeout 10,
                                        // RetryCount 0 and RetryDelay 5. CreateConfigurationItem
                                        // reads only Int32Value for these nodes, and the tree
                                        // records no units, so each value's meaning comes from the
                                        // code that reads its key. The trailing comma after
                                        // RetryDelay, like the one after the last endpoint block,
                                        // is allowed in a C# array initializer and changes
                                        // nothing.
                                        Type = ItemType.Int32,
                                        Key = "Timeout",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 10,
                                        BoolValue = false,
                                        ChildItems = null
                                    },
                                    new BinaryConfigurationFileItem()
                                    {
                                        Type = ItemType.Int32,
                                        Key = "RetryCount",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = null
                                    },
                                    new BinaryConfigurationFileItem()
                                    {
                                        Type = ItemType.Int32,
                                        Key = "RetryDelay",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 5,
                                        BoolValue = false,
                                        ChildItems = null
                                    },
                                }
                            },
                            new BinaryConfigurationFileItem()
                            {
                                Type = ItemType.Dictionary,
                                Key = "Features",
                                HasKey = true,
                                StringValue = null,
                                Int32Value = 0,
                                BoolValue = false,
                                ChildItems = new BinaryConfigurationFileItem[]
                                {
                                    new BinaryConfigurationFileItem()
                                    {
                                        // Each feature is a keyed Dictionary holding one Bool leaf
                                        // named Enabled, rather than a bare Bool. More settings
                                        // for a feature can therefore be added beside Enabled
                                        // without changing the feature node's type or its lookup
                                        // path.
                                        Type = ItemType.Dictionary,
                                        Key = "TopicPromoCards",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = new BinaryConfigurationFileItem[]
                                        {
                                            new BinaryConfigurationFileItem()
                                            {
                                                // TopicPromoCards is switched off. BoolValue would
                                                // also be false if this line were left out, because
                                                // the constructor does not assign it, so removing
                                                // the line would not change the value.
                                                Type = ItemType.Bool,
                                                Key = "Enabled",
                                                HasKey = true,
                                                StringValue = null,
                                                Int32Value = 0,
                                                BoolValue = false,
                                                ChildItems = null
                                            },
                                        }
                                    },
                                    new BinaryConfigurationFileItem()
                                    {
                                        Type = ItemType.Dictionary,
                                        Key = "PromptToRate",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = new BinaryConfigurationFileItem[]
                                        {
                                            new BinaryConfigurationFileItem()
                                            {
                                                // PromptToRate is switched on. For a Bool node
                                                // CreateConfigurationItem reads only BoolValue, so
                                                // the zero Int32Value and null StringValue beside it
                                                // have no effect.
                                                Type = ItemType.Bool,
                                                Key = "Enabled",
                                                HasKey = true,
                                                StringValue = null,
                                                Int32Value = 0,
                                                BoolValue = true,
                                                ChildItems = null
                                            },
                                        }
                                    },
                                    new BinaryConfigurationFileItem()
                                    {
                                        Type = ItemType.Dictionary,
                                        Key = "WelcomeExperience",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = new BinaryConfigurationFileItem[]
                                        {
                                            new BinaryConfigurationFileItem()
                                            {
                                                // WelcomeExperience is also switched on, which
                                                // leaves TopicPromoCards as the only one of the
                                                // three features that is off.
                                                Type = ItemType.Bool,
                                                Key = "Enabled",
                                                HasKey = true,
                                                StringValue = null,
                                                Int32Value = 0,
                                                BoolValue = true,
                                                ChildItems = null
                                            },
                                        }
                                    }
                                }
                            }
                        }
                    },
                    new BinaryConfigurationFileItem()
                    {
                        Type = ItemType.Dictionary,
                        Key = "Custom",
                        HasKey = true,
                        StringValue = null,
                        Int32Value = 0,
                        BoolValue = false,
                        ChildItems = new BinaryConfigurationFileItem[]
                        {
                            new BinaryConfigurationFileItem()
                            {
                                // Custom is the second root entry; the manager exposes it as its
                                // Custom property without further wrapping. It mixes top-level
                                // String leaves with NewsConfiguration, NewsletterConfiguration
                                // and CacheConfiguration dictionaries, and ends with Market and
                                // Overrides. ExcludedTopics is a String node with a null
                                // StringValue, so the String case of CreateConfigurationItem would
                                // pass null on. In FirstPartyUrlPattern each backslash is doubled
                                // in the literal, leaving single backslashes in the runtime
                                // regular-expression pattern. ImageCacheUrl uses a numbered {0}
                                // token, unlike the named tokens in the endpoint templates.
                                Type = ItemType.String,
                                Key = "PrivacyStatementLink",
                                HasKey = true,
                                StringValue = "https://vendor.example/privacy-policy",
                                Int32Value = 0,
                                BoolValue = false,
                                ChildItems = null
                            },
                            new BinaryConfigurationFileItem()
                            {
                                Type = ItemType.String,
                                Key = "AppTopic",
                                HasKey = true,
                                StringValue = "Power Apps",
                                Int32Value = 0,
                                BoolValue = false,
                                ChildItems = null
                            },
                            new BinaryConfigurationFileItem()
                            {
                                Type = ItemType.String,
                                Key = "ExcludedTopics",
                                HasKey = true,
                                StringValue = null,
                                Int32Value = 0,
                                BoolValue = false,
                                ChildItems = null
                            },
                            new BinaryConfigurationFileItem()
                            {
                                Type = ItemType.String,
                                Key = "GitHubRepository",
                                HasKey = true,
                                StringValue = "https://github.com/example-org/powerapps",
                                Int32Value = 0,
                                BoolValue = false,
                                ChildItems = null
                            },
                            new BinaryConfigurationFileItem()
                            {
                                Type = ItemType.String,
                                Key = "FirstPartyUrlPattern",
                                HasKey = true,
                                StringValue = "^https:\\/\\/(vendor\\.example|vendor-pages\\.example|images-host\\.example)\\/.*",
                                Int32Value = 0,
                                BoolValue = false,
                                ChildItems = null
                            },
                            new BinaryConfigurationFileItem()
                            {
                                Type = ItemType.String,
                                Key = "ImageCacheUrl",
                                HasKey = true,
                                StringValue = "https://images-host.example/microsoft-power-apps-images/{0}.jpg",
                                Int32Value = 0,
                                BoolValue = false,
                                ChildItems = null
                            },
                            new BinaryConfigurationFileItem()
                            {
                                Type = ItemType.String,
                                Key = "FeedbackReportUrl",
                                StringValue = "https://vendor.example/powerapps/contributing/",
                                HasKey = true,
                                Int32Value = 0,
                                BoolValue = false,
                                ChildItems = null
                            },
                            new BinaryConfigurationFileItem()
                            {
                                Type = ItemType.String,
                                Key = "ContributingUrl",
                                HasKey = true,

                                StringValue = "https://vendor.example/powerapps/contributing",
                                Int32Value = 0,
                                BoolValue = false,
                                ChildItems = null
                            },
                            new BinaryConfigurationFileItem()
                            {
                                Type = ItemType.String,
                                Key = "ContactInfoUrl",
                                HasKey = true,

                                StringValue = "https://vendor.example/contact",
                                Int32Value = 0,
                                BoolValue = false,
                                ChildItems = null
                            },
                            new BinaryConfigurationFileItem()
                            {
                                Type = ItemType.String,
                                Key = "RapidApiHost",
                                HasKey = true,

                                StringValue = "powerapps1.p.rapidapi.com",
                                Int32Value = 0,
                                BoolValue = false,
                                ChildItems = null
                            },
                            new BinaryConfigurationFileItem()
                            {
                                Type = ItemType.String,
                                Key = "RapidApiKey",
                                HasKey = true,

                                StringValue = "YOUR_RAPIDAPI_KEY",
                                Int32Value = 0,
                                BoolValue = false,
                                ChildItems = null
                            },
                            new BinaryConfigurationFileItem()
                            {
                                Type = ItemType.Dictionary,
                                Key = "NewsConfiguration",
                                HasKey = true,
                                StringValue = null,
                                Int32Value = 0,
                                BoolValue = false,
                                ChildItems = new BinaryConfigurationFileItem[]
                                {
                                    new BinaryConfigurationFileItem()
                                    {
                                        // NewsConfiguration holds two Bool switches,
                                        // SeparateTodayNews and ShowFakeNews, both false. Like
                                        // TopicPromoCards, each would read false even if BoolValue
                                        // were left out.
                                        Type = ItemType.Bool,
                                        Key = "SeparateTodayNews",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = null
                                    },
                                    new BinaryConfigurationFileItem()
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
                            new BinaryConfigurationFileItem()
                            {
                                Type = ItemType.Dictionary,
                                Key = "NewsletterConfiguration",
                                HasKey = true,
                                StringValue = null,
                                Int32Value = 0,
                                BoolValue = false,
                                ChildItems = new BinaryConfigurationFileItem[]
                                {
                                    new BinaryConfigurationFileItem()
                                    {
                                        // NewsletterConfiguration holds two String leaves and
                                        // ListIds, the only List node in the tree. Its
                                        // CreateSubscriberEndpoint is a complete address with no
                                        // braced tokens, unlike most endpoint templates in
                                        // Manifest.
                                        Type = ItemType.String,
                                        Key = "CreateSubscriberEndpoint",
                                        HasKey = true,
                                        StringValue = "https://vendor.example/wp-json/wp/v2/wpo_mailster",
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = null
                                    },
                                    new BinaryConfigurationFileItem()
                                    {
                                        Type = ItemType.String,
                                        Key = "APIKey",
                                        HasKey = true,
                                        StringValue = "YOUR_NEWSLETTER_API_KEY",
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = null
                                    },
                                    new BinaryConfigurationFileItem()
                                    {
                                        Type = ItemType.List,
                                        Key = "ListIds",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 0,
                                        BoolValue = false,
                                        ChildItems = new BinaryConfigurationFileItem[]
                                        {
                                            new BinaryConfigurationFileItem()
                                            {
                                                // List elements carry no key: HasKey is false and
                                                // Key is empty, so they are told apart only by
                                                // position. ListConfigurationItem.ParseItem gets
                                                // them in array order, 1 then 5. Because the ListIds
                                                // node's Type is List, its IsCollection is true, as
                                                // it is for every Dictionary node.
                                                Type = ItemType.Int32,
                                                Key = string.Empty,
                                                HasKey = false,
                                                StringValue = null,
                                                Int32Value = 1,
                                                BoolValue = false,
                                                ChildItems = null
                                            },
                                            new BinaryConfigurationFileItem()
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
                                    },
                                }
                            },
                            new BinaryConfigurationFileItem()
                            {
                                Type = ItemType.Dictionary,
                                Key = "CacheConfiguration",
                                HasKey = true,
                                StringValue = null,
                                Int32Value = 0,
                                BoolValue = false,
                                ChildItems = new BinaryConfigurationFileItem[]
                                {

                                    new BinaryConfigurationFileItem()
                                    {
                                        // CacheConfiguration holds two Int32 leaves,
                                        // DefaultMaxRetentionTimeInDays 1 and DefaultExpiry 1800.
                                        // Only the first key names a unit. The tree stores bare
                                        // integers, so the unit of DefaultExpiry is set by the
                                        // code that reads it.
                                        Type = ItemType.Int32,
                                        Key = "DefaultMaxRetentionTimeInDays",
                                        HasKey = true,
                                        StringValue = null,
                                        Int32Value = 1,
                                        BoolValue = false,
                                        ChildItems = null
                                    },
                                    new BinaryConfigurationFileItem()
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
                            new BinaryConfigurationFileItem()
                            {
                                Type = ItemType.String,
                                Key = "Market",
                                HasKey = true,
                                StringValue = "zh-tw",
                                Int32Value = 0,
                                BoolValue = false,
                                ChildItems = null
                            },
                            new BinaryConfigurationFileItem()
                            {
                                Type = ItemType.Dictionary,
                                Key = "Overrides",
                                HasKey = true,
                                StringValue = null
                            }
                        }
                    }
                }
            };
            // ParseItem runs once, after the whole literal is built, and its result replaces the
            // null field. It receives the root and so every descendant, including Custom's last
            // two entries. Market is the String zh-tw, matching this class. Overrides is the only
            // Dictionary whose ChildItems is never assigned, so it stays null, and its Int32Value
            // and BoolValue keep their defaults of 0 and false.
            dictionary = DictionaryConfigurationItem.ParseItem(root);
        }
    }
}
