/*
 * Builds one fixed configuration tree for the ko-kr market and hands it out on demand.
 * GetDictionary is the only public method. On the first call, or whenever the cached field is
 * still null, it runs InitializeDictionary. That method assembles nested
 * BinaryConfigurationFileItem objects and passes the root to
 * DictionaryConfigurationItem.ParseItem, and whatever ParseItem returns is stored and given back
 * on every later call. The tree has two top-level sections: Manifest holds request endpoints,
 * networking numbers and feature switches, and Custom holds app-level strings, nested settings
 * blocks and the market tag. Every value in the tree is a literal written out below.
 */
using Shared.Core;
using System;
using System.Collections.Generic;

namespace Shared.Core.Infrastructure.Configuration
{
    /// <summary>
    /// Holds one lazily built configuration root. The class declares no constructor, so a new
    /// instance starts with its cached field null and does no work until GetDictionary is first
    /// called. The field belongs to the instance, so two instances each build and parse their own
    /// tree and hold separate results.
    /// </summary>
    public class PrebuiltDictionary_ko_kr
    {
        /// <summary>
        /// Cached parse result shared by the two methods. Null means the tree has not been built
        /// yet. InitializeDictionary is the only place that assigns it and GetDictionary is the
        /// only place that reads it. An instance field with no initializer starts null in C#, and
        /// that is what triggers the first build.
        /// </summary>
        private DictionaryConfigurationItem dictionary;

        /// <summary>
        /// Returns the parsed configuration root, building it first if needed. Example: a fresh
        /// instance calls GetDictionary, finds the field null, runs InitializeDictionary once and
        /// returns the stored object. A second call finds the field non-null and returns that same
        /// reference without rebuilding. Callers of one instance therefore share a single object,
        /// so any change a caller makes to it, if the type allows changes, is seen by later callers
        /// of that instance.
        /// </summary>
        public DictionaryConfigurationItem GetDictionary()
        {
            // The null test is the whole caching rule. If ParseItem ever returned null, the field
            // would stay null and the next call would build and parse the whole tree again,
            // instead of returning a stored empty result.
            if (dictionary == null)
            {
                // InitializeDictionary assigns the field itself rather than returning a value, so
                // the return below reads whatever it has just stored.
                InitializeDictionary();
            }
            // On the first call this is the object just stored by InitializeDictionary. On later
            // calls it is that same object again.
            return dictionary;
        }

        /// <summary>
        /// Builds the entire tree as one nested object-initializer expression and stores the parsed
        /// result in the field. It does not check whether the field is already set, so calling it a
        /// second time would replace the cached object with a newly parsed one. GetDictionary only
        /// calls it while the field is null, which keeps one result per instance.
        /// </summary>
        private void InitializeDictionary()
        {
            // The initializers build the raw tree from the inside out, and it is then handed to
            // DictionaryConfigurationItem.ParseItem in a single call; the result goes into the
            // field. The root is an unnamed Dictionary with an empty Key and HasKey false. List
            // elements further down use the same pairing, while every item placed inside a
            // Dictionary has a name and HasKey true. Each ChildItems uses new[] with no element
            // type, so C# infers BinaryConfigurationFileItem[] from the elements.
            dictionary =
                DictionaryConfigurationItem.ParseItem(
                    new BinaryConfigurationFileItem
                    {
                        Type = ItemType.Dictionary,
                        Key = string.Empty,
                        HasKey = false,
                        ChildItems = new[]
                        {
                            new BinaryConfigurationFileItem
                            {
                                // Manifest, the first of the root's two children, groups three
                                // sections in this order: DataSources, Networking and Features.
                                // The Features initializer is followed by a trailing comma before
                                // the array closes. C# accepts that in array initializers, so a
                                // fourth section can be appended after Features without touching
                                // the punctuation.
                                Type = ItemType.Dictionary,
                                Key = "Manifest",
                                HasKey = true,
                                ChildItems = new[]
                                {
                                    new BinaryConfigurationFileItem
                                    {
                                        // DataSources lists thirteen endpoint entries, and their
                                        // Keys are all distinct. Each entry is a Dictionary
                                        // holding exactly two String leaves, Type and URLTemplate,
                                        // and every entry sets Type to GET. The templates come in
                                        // three shapes. Three are fixed paths with no tokens
                                        // (topics, sponsorships, newsletters), nine end in
                                        // {Path}/page/{Page}/, and the last entry's whole template
                                        // is the single {Url} token.
                                        Type = ItemType.Dictionary,
                                        Key = "DataSources",
                                        HasKey = true,
                                        ChildItems = new[]
                                        {
                                            new BinaryConfigurationFileItem
                                            {
                                                // TopicsEndpoint is the first of the three entries
                                                // whose URLTemplate has no brace tokens, so the
                                                // string is complete as written and has nothing to
                                                // substitute. All twelve templates other than {Url}
                                                // begin with the same scheme and host, so a change
                                                // of host means editing each of them separately.
                                                // Each of those twelve also ends in a slash.
                                                Type = ItemType.Dictionary,
                                                Key = "TopicsEndpoint",
                                                HasKey = true,
                                                ChildItems = new[]
                                                {
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        // The leaf keyed Type is a configuration entry that
                                                        // happens to be named Type. It is separate from the
                                                        // Type property on the same initializer, which tags
                                                        // the item as ItemType.String. The entry's value,
                                                        // GET, is the HTTP method stored for this endpoint,
                                                        // while the property tells ParseItem what kind of
                                                        // item this is. Editing one has no effect on the
                                                        // other.
                                                        Type = ItemType.String,
                                                        Key = "Type",
                                                        HasKey = true,
                                                        StringValue = "GET"
                                                    },
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        Type = ItemType.String,
                                                        Key = "URLTemplate",
                                                        HasKey = true,
                                                        StringValue =
                                                            "https://rapidapi.p.rapidapi.com/topics/"

                                                    }
                                                }
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.Dictionary,
                                                Key = "SponsorshipsEndpoint",
                                                HasKey = true,
                                                ChildItems = new[]
                                                {
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        // SponsorshipsEndpoint repeats the
                                                        // GET-plus-URLTemplate pair. Its fixed path has two
                                                        // segments after the host, sponsorships and today,
                                                        // and no brace tokens, so there is nothing in it to
                                                        // substitute. It is the only token-free template
                                                        // with more than one path segment.
                                                        Type = ItemType.String,
                                                        Key = "Type",
                                                        HasKey = true,
                                                        StringValue = "GET"
                                                    },
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        Type = ItemType.String,
                                                        Key = "URLTemplate",
                                                        HasKey = true,
                                                        StringValue =
                                                            "https://rapidapi.p.rapidapi.com/sponsorships/today/"

                                                    }
                                                }
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.Dictionary,
                                                Key = "NewslettersEndpoint",
                                                HasKey = true,
                                                ChildItems = new[]
                                                {
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        // NewslettersEndpoint is the third and last
                                                        // token-free template. It is a separate setting from
                                                        // the NewsletterConfiguration block under Custom.
                                                        // This entry describes only a GET path under the
                                                        // shared host, while the subscriber endpoint there
                                                        // is its own String leaf and does not appear among
                                                        // the DataSources entries.
                                                        Type = ItemType.String,
                                                        Key = "Type",
                                                        HasKey = true,
                                                        StringValue = "GET"
                                                    },
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        Type = ItemType.String,
                                                        Key = "URLTemplate",
                                                        HasKey = true,
                                                        StringValue =
                                                            "https://rapidapi.p.rapidapi.com/newsletters/"

                                                    }
                                                }
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.Dictionary,
                                                Key = "NewsEndpoint",
                                                HasKey = true,
                                                ChildItems = new[]
                                                {
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        // NewsEndpoint opens the run of nine entries shaped
                                                        // prefix/{Path}/page/{Page}/. For example, with Path
                                                        // set to a and Page set to 2, replacing both tokens
                                                        // gives the shared host followed by news/a/page/2/.
                                                        // These tokens are named, unlike the positional {0}
                                                        // used in ImageCacheUrl under Custom, so filling
                                                        // them needs the names Path and Page rather than an
                                                        // argument index.
                                                        Type = ItemType.String,
                                                        Key = "Type",
                                                        HasKey = true,
                                                        StringValue = "GET"
                                                    },
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        Type = ItemType.String,
                                                        Key = "URLTemplate",
                                                        HasKey = true,
                                                        StringValue =
                                                            "https://rapidapi.p.rapidapi.com/news/{Path}/page/{Page}/"

                                                    }
                                                }
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.Dictionary,
                                                Key = "LearningEndpoint",
                                                HasKey = true,
                                                ChildItems = new[]
                                                {
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        // LearningEndpoint has the same {Path}/page/{Page}/
                                                        // tail as NewsEndpoint and differs only in its first
                                                        // path segment. The token names are plain text
                                                        // inside the string and nothing here checks their
                                                        // spelling, so a template edited with a misspelt
                                                        // token would still parse as an ordinary String
                                                        // item.
                                                        Type = ItemType.String,
                                                        Key = "Type",
                                                        HasKey = true,
                                                        StringValue = "GET"
                                                    },
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        Type = ItemType.String,
                                                        Key = "URLTemplate",
                                                        HasKey = true,
                                                        StringValue =
                                                            "https://rapidapi.p.rapidapi.com/learning/{Path}/page/{Page}/"

                                                    }
                                                }
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.Dictionary,
                                                Key = "SamplesEndpoint",
                                                HasKey = true,
                                                ChildItems = new[]
                                                {
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        // SamplesEndpoint follows the paged shape. Page sits
                                                        // in its own segment after the literal word page, so
                                                        // Path x with Page 3 yields samples/x/page/3/. The
                                                        // trailing slash after the number is part of the
                                                        // template itself, so it appears even though no
                                                        // token follows it.
                                                        Type = ItemType.String,
                                                        Key = "Type",
                                                        HasKey = true,
                                                        StringValue = "GET"
                                                    },
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        Type = ItemType.String,
                                                        Key = "URLTemplate",
                                                        HasKey = true,
                                                        StringValue =
                                                            "https://rapidapi.p.rapidapi.com/samples/{Path}/page/{Page}/"

                                                    }
                                                }
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.Dictionary,
                                                Key = "CommunitiesEndpoint",
                                                HasKey = true,
                                                ChildItems = new[]
                                                {
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        // CommunitiesEndpoint uses the same two tokens, and
                                                        // each appears exactly once in the template.
                                                        // Replacing every occurrence or only the first
                                                        // therefore gives the same string here; that holds
                                                        // for all nine paged entries.
                                                        Type = ItemType.String,
                                                        Key = "Type",
                                                        HasKey = true,
                                                        StringValue = "GET"
                                                    },
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        Type = ItemType.String,
                                                        Key = "URLTemplate",
                                                        HasKey = true,
                                                        StringValue =
                                                            "https://rapidapi.p.rapidapi.com/communities/{Path}/page/{Page}/"

                                                    }
                                                }
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.Dictionary,
                                                Key = "FunctionsEndpoint",
                                                HasKey = true,
                                                ChildItems = new[]
                                                {
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        // FunctionsEndpoint has the same form as its
                                                        // neighbours; only the leading segment, functions,
                                                        // tells its path apart. Changing that segment alters
                                                        // the path for this entry alone, while the Key
                                                        // FunctionsEndpoint, which is how the entry is named
                                                        // in the tree, stays as it is.
                                                        Type = ItemType.String,
                                                        Key = "Type",
                                                        HasKey = true,
                                                        StringValue = "GET"
                                                    },
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        Type = ItemType.String,
                                                        Key = "URLTemplate",
                                                        HasKey = true,
                                                        StringValue =
                                                            "https://rapidapi.p.rapidapi.com/functions/{Path}/page/{Page}/"

                                                    }
                                                }
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.Dictionary,
                                                Key = "PeopleEndpoint",
                                                HasKey = true,
                                                ChildItems = new[]
                                                {
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        // PeopleEndpoint is another paged entry. Every
                                                        // sibling in DataSources is a Dictionary with the
                                                        // same two leaves, so the Key is what tells the
                                                        // entries apart, not their position in the array. A
                                                        // new endpoint needs a Key not already used in this
                                                        // section.
                                                        Type = ItemType.String,
                                                        Key = "Type",
                                                        HasKey = true,
                                                        StringValue = "GET"
                                                    },
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        Type = ItemType.String,
                                                        Key = "URLTemplate",
                                                        HasKey = true,
                                                        StringValue =
                                                            "https://rapidapi.p.rapidapi.com/people/{Path}/page/{Page}/"

                                                    }
                                                }
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.Dictionary,
                                                Key = "FutureEventsEndpoint",
                                                HasKey = true,
                                                ChildItems = new[]
                                                {
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        // FutureEventsEndpoint and PastEventsEndpoint put a
                                                        // second fixed segment, future or past, between
                                                        // events and {Path}. Three entries therefore share
                                                        // the events prefix. Example: with Path b and Page
                                                        // 1, they end in events/future/b/page/1/,
                                                        // events/past/b/page/1/ and, for EventsEndpoint,
                                                        // events/b/page/1/.
                                                        Type = ItemType.String,
                                                        Key = "Type",
                                                        HasKey = true,
                                                        StringValue = "GET"
                                                    },
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        Type = ItemType.String,
                                                        Key = "URLTemplate",
                                                        HasKey = true,
                                                        StringValue =
                                                            "https://rapidapi.p.rapidapi.com/events/future/{Path}/page/{Page}/"

                                                    }
                                                }
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.Dictionary,
                                                Key = "PastEventsEndpoint",
                                                HasKey = true,
                                                ChildItems = new[]
                                                {
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        // PastEventsEndpoint mirrors FutureEventsEndpoint
                                                        // segment for segment; only the word past differs.
                                                        // The two must be edited together if the shared
                                                        // events layout changes.
                                                        Type = ItemType.String,
                                                        Key = "Type",
                                                        HasKey = true,
                                                        StringValue = "GET"
                                                    },
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        Type = ItemType.String,
                                                        Key = "URLTemplate",
                                                        HasKey = true,
                                                        StringValue =
                                                            "https://rapidapi.p.rapidapi.com/events/past/{Path}/page/{Page}/"

                                                    }
                                                }
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.Dictionary,
                                                Key = "EventsEndpoint",
                                                HasKey = true,
                                                ChildItems = new[]
                                                {
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        // EventsEndpoint is the last of the nine paged
                                                        // entries and has no future or past segment, so its
                                                        // {Path} token comes straight after events. It keeps
                                                        // the same GET Type as every other entry in this
                                                        // section.
                                                        Type = ItemType.String,
                                                        Key = "Type",
                                                        HasKey = true,
                                                        StringValue = "GET"
                                                    },
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        Type = ItemType.String,
                                                        Key = "URLTemplate",
                                                        HasKey = true,
                                                        StringValue =
                                                            "https://rapidapi.p.rapidapi.com/events/{Path}/page/{Page}/"

                                                    }
                                                }
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.Dictionary,
                                                Key = "UrlEndpoint",
                                                HasKey = true,
                                                ChildItems = new[]
                                                {
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        // UrlEndpoint is the only entry whose template is
                                                        // nothing but a token, {Url}, so the whole address
                                                        // comes from the value supplied for Url. Unlike the
                                                        // other twelve, it carries no host or path of its
                                                        // own. It is the last DataSources child; the brace
                                                        // after its initializer closes the DataSources array
                                                        // and returns to the Manifest level.
                                                        Type = ItemType.String,
                                                        Key = "Type",
                                                        HasKey = true,
                                                        StringValue = "GET"
                                                    },
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        Type = ItemType.String,
                                                        Key = "URLTemplate",
                                                        HasKey = true,
                                                        StringValue =
                                                            "{Url}"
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
                                        ChildItems = new[]
                                        {
                                            new BinaryConfigurationFileItem
                                            {
                                                // Networking holds three Int32 leaves, Timeout 10,
                                                // RetryCount 0 and RetryDelay 5, with no units
                                                // stated in this tree. Throughout the tree, the
                                                // value member that is set matches the Type tag:
                                                // Int32 items use Int32Value, String items
                                                // StringValue and Bool items BoolValue. Each leaf
                                                // here is named, with HasKey true, because it sits
                                                // inside a Dictionary.
                                                Type = ItemType.Int32,
                                                Key = "Timeout",
                                                HasKey = true,
                                                Int32Value = 10
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.Int32,
                                                Key = "RetryCount",
                                                HasKey = true,
                                                Int32Value = 0
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.Int32,
                                                Key = "RetryDelay",
                                                HasKey = true,
                                                Int32Value = 5
                                            }
                                        }
                                    },
                                    new BinaryConfigurationFileItem
                                    {
                                        Type = ItemType.Dictionary,
                                        Key = "Features",
                                        HasKey = true,
                                        ChildItems = new[]
                                        {
                                            new BinaryConfigurationFileItem
                                            {
                                                // Features holds three named switches,
                                                // TopicPromoCards, PromptToRate and
                                                // WelcomeExperience. Each is a Dictionary with a
                                                // single Bool leaf named Enabled, so the path to a
                                                // flag is Features, then the feature name, then
                                                // Enabled, rather than a bare Bool directly under
                                                // Features.
                                                Type = ItemType.Dictionary,
                                                Key = "TopicPromoCards",
                                                HasKey = true,
                                                ChildItems = new[]
                                                {
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        // This Enabled item sets no BoolValue, unlike the
                                                        // other two features, which set it to true
                                                        // explicitly. It therefore carries whatever
                                                        // BoolValue a new BinaryConfigurationFileItem has
                                                        // when the initializer leaves it alone. To switch
                                                        // the feature on, add BoolValue = true as
                                                        // PromptToRate does.
                                                        Type = ItemType.Bool,
                                                        Key = "Enabled",
                                                        HasKey = true
                                                    }
                                                }
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.Dictionary,
                                                Key = "PromptToRate",
                                                HasKey = true,
                                                ChildItems = new[]
                                                {
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        // PromptToRate sets BoolValue to true explicitly, so
                                                        // its value does not depend on the type's default.
                                                        Type = ItemType.Bool,
                                                        Key = "Enabled",
                                                        HasKey = true,
                                                        BoolValue = true
                                                    }
                                                }
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.Dictionary,
                                                Key = "WelcomeExperience",
                                                HasKey = true,
                                                ChildItems = new[]
                                                {
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        // WelcomeExperience is enabled the same explicit way
                                                        // and is the last switch. The comma after the
                                                        // Features initializer that follows it is a legal
                                                        // trailing comma in the Manifest array.
                                                        Type = ItemType.Bool,
                                                        Key = "Enabled",
                                                        HasKey = true,
                                                        BoolValue = true
                                                    }
                                                }
                                            }
                                        }
                                    },
                                }
                            },
                            new BinaryConfigurationFileItem
                            {
                                Type = ItemType.Dictionary,
                                Key = "Custom",
                                HasKey = true,
                                ChildItems = new[]
                                {
                                    new BinaryConfigurationFileItem
                                    {
                                        Type = ItemType.String,
                                        Key = "PrivacyStatementLink",
                                        HasKey = true,
                                        StringValue = "https://contoso.example/privacy-policy"
                                    },
                                    new BinaryConfigurationFileItem
                                    {
                                        Type = ItemType.String,
                                        Key = "AppTopic",
                                        HasKey = true,
                                        StringValue = "Power Apps",
                                    },
                                    new BinaryConfigurationFileItem
                                    {
                                        Type = ItemType.String,
                                        Key = "ExcludedTopics",
                                        HasKey = true,
                                    },
                                    new BinaryConfigurationFileItem
                                    {
                                        Type = ItemType.String,
                                        Key = "GitHubRepository",
                                        HasKey = true,
                                        StringValue = "https://github.com/contoso-org/powerapps"
                                    },
                                    new BinaryConfigurationFileItem
                                    {
                                        Type = ItemType.String,
                                        Key = "FirstPartyUrlPattern",
                                        HasKey = true,
                                        StringValue = "^https:\\/\\/(contoso\\.example|contoso-pages\\.example|contoso-images\\.example)\\/.*"
                                    },
                                    new BinaryConfigurationFileItem
                                    {
                                        Type = ItemType.String,
                                        Key = "ImageCacheUrl",
                                        HasKey = true,
                                        StringValue = "https://contoso-images.example/microsoft-power-apps-images/{0}.jpg"
                                    },
                                    new BinaryConfigurationFileItem
                                    {
                                        Type = ItemType.String,
                                        Key = "FeedbackReportUrl",
                                        HasKey = true,
                                        StringValue = "https://contoso.example/powerapps/contributing/"
                                    },
                                    new BinaryConfigurationFileItem
                                    {
                                        Type = ItemType.String,
                                        Key = "ContributingUrl",
                                        HasKey = true,
                                        StringValue = "https://contoso.example/powerapps/contributing"
                                    },
                                    new BinaryConfigurationFileItem
                                    {
                                        Type = ItemType.String,
                                        Key = "ContactInfoUrl",
                                        HasKey = true,
                                        StringValue = "https://contoso.example/contact"
                                    },

                                    new BinaryConfigurationFileItem
                                    {
                                        Type = ItemType.String,
                                        Key = "RapidApiHost",
                                        HasKey = true,
                                        StringValue = "powerapps1.p.rapidapi.com"
                                    },
                                    new BinaryConfigurationFileItem
                                    {
                                        Type = ItemType.String,
                                        Key = "RapidApiKey",
                                        HasKey = true,
                                        StringValue = "YOUR_RAPIDAPI_KEY"
                                    },
                                    new BinaryConfigurationFileItem
                                    {
                                        Type = ItemType.Dictionary,
                                        Key = "NewsConfiguration",
                                        HasKey = true,
                                        ChildItems = new []
                                        {
                                            new BinaryConfigurationFileItem
                                            {
                                                // NewsConfiguration has two Bool leaves,
                                                // SeparateTodayNews and ShowFakeNews. Neither sets
                                                // BoolValue, so both carry the type's default, just
                                                // like TopicPromoCards.Enabled. The new [] written
                                                // with a space is the same implicitly typed array as
                                                // new[] elsewhere. The comma after ShowFakeNews is a
                                                // trailing comma that C# allows.
                                                Type = ItemType.Bool,
                                                Key = "SeparateTodayNews",
                                                HasKey = true
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.Bool,
                                                Key = "ShowFakeNews",
                                                HasKey = true
                                            },
                                        }
                                    },
                                    new BinaryConfigurationFileItem
                                    {
                                        Type = ItemType.Dictionary,
                                        Key = "NewsletterConfiguration",
                                        HasKey = true,
                                        ChildItems = new[]
                                        {
                                            new BinaryConfigurationFileItem
                                            {
                                                // NewsletterConfiguration pairs two String settings,
                                                // CreateSubscriberEndpoint and APIKey, with ListIds,
                                                // the only ItemType.List in the tree. The endpoint
                                                // string has no brace tokens, so there is nothing in
                                                // it to substitute. It is kept apart from the
                                                // DataSources entries and has no Type leaf of its
                                                // own.
                                                Type = ItemType.String,
                                                Key = "CreateSubscriberEndpoint",
                                                HasKey = true,
                                                StringValue = "https://contoso.example/wp-json/wp/v2/wpo_mailster"
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.String,
                                                Key = "APIKey",
                                                HasKey = true,
                                                StringValue = "YOUR_NEWSLETTER_API_KEY"
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.List,
                                                Key = "ListIds",
                                                HasKey = true,
                                                ChildItems = new[]
                                                {
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        // List elements are unnamed: each has an empty Key
                                                        // and HasKey false, the same as the root. A List
                                                        // holds its values by position rather than by name.
                                                        // The two Int32Value entries, 1 and 5, appear in
                                                        // that written order. A third id would be one more
                                                        // item of this shape appended after them.
                                                        Type = ItemType.Int32,
                                                        Key = string.Empty,
                                                        HasKey = false,
                                                        Int32Value = 1
                                                    },
                                                    new BinaryConfigurationFileItem
                                                    {
                                                        Type = ItemType.Int32,
                                                        Key = string.Empty,
                                                        HasKey = false,
                                                        Int32Value = 5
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
                                        ChildItems = new[]
                                        {
                                            new BinaryConfigurationFileItem
                                            {
                                                // CacheConfiguration holds two Int32 leaves,
                                                // DefaultMaxRetentionTimeInDays at 1 and
                                                // DefaultExpiry at 1800. Only the first name states
                                                // a unit; DefaultExpiry has none here, so check how
                                                // the reading code interprets it before scaling the
                                                // number. Market and Overrides follow this block as
                                                // the last two children of Custom.
                                                Type = ItemType.Int32,
                                                Key = "DefaultMaxRetentionTimeInDays",
                                                HasKey = true,
                                                Int32Value = 1
                                            },
                                            new BinaryConfigurationFileItem
                                            {
                                                Type = ItemType.Int32,
                                                Key = "DefaultExpiry",
                                                HasKey = true,
                                                Int32Value = 1800
                                            }
                                        }
                                    },
                                    new BinaryConfigurationFileItem
                                    {
                                        Type = ItemType.String,
                                        Key = "Market",
                                        HasKey = true,
                                        StringValue = "ko-kr"
                                    },
                                    new BinaryConfigurationFileItem
                                    {
                                        Type = ItemType.Dictionary,
                                        Key = "Overrides",
                                        HasKey = true
                                    }
                                }
                            }
                        }
                    });
        }
    }
}
