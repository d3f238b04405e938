using System;
using System.Collections.Generic;

namespace Shared.Core.Infrastructure.Configuration
{
    /// <summary>
    /// Holds the built-in configuration for the "de-de" market, written as a literal tree of
    /// BinaryConfigurationFileItem nodes and converted once into a DictionaryConfigurationItem.
    /// </summary>
    public class PrebuiltDictionary_de_de
    {
        /// <summary>
        /// Stays null until the first GetDictionary call fills it in; after that it is reused.
        /// </summary>
        private DictionaryConfigurationItem dictionary = null;

        /// <summary>
        /// Returns the parsed configuration, building it on the first call only.
        /// </summary>
        public DictionaryConfigurationItem GetDictionary()
        {
            // A null field is the only signal that building has not happened yet. Repeat calls
            // return the same instance without rebuilding, so callers share one
            // DictionaryConfigurationItem per PrebuiltDictionary_de_de object.
            if (dictionary == null)
            {
                // Building is deferred until the first request, so creating this class costs
                // nothing until a value is actually read.
                InitializeDictionary();
            }

            // This is never null on return, because InitializeDictionary always assigns the field
            // from ParseItem's result.
            return dictionary;
        }

        /// <summary>
        /// Builds the item tree and parses it. Every keyed child sets HasKey to true, and every
        /// element inside the ListIds list sets HasKey to false with an empty Key, so parsing can
        /// tell dictionary entries apart from list elements. A new entry has to follow the same
        /// pairing.
        /// </summary>
        private void InitializeDictionary()
        {
            // This is the root: an unkeyed Dictionary with two children, "Manifest" and "Custom".
            // Manifest carries DataSources, Networking and Features. Custom carries the
            // app-specific links, keys, news, newsletter and cache settings, plus the market code.
            BinaryConfigurationFileItem README = new BinaryConfigurationFileItem()
            {
                Type = ItemType.Dictionary,
                Key = "",
                HasKey = false,
                ChildItems = new BinaryConfigurationFileItem[]
                    {
                        new BinaryConfigurationFileItem()
                        {
                            // Each setting is stored in a typed slot that matches its Type:
                            // StringValue for String, Int32Value for Int32, BoolValue for Bool,
                            // and ChildItems for Dictionary and List. "ExcludedTopics" sets no
                            // StringValue, and "Overrides" has no ChildItems, so both reach the
                            // parser with those members left at their defaults.
                            Type = ItemType.Dictionary,
                            Key = "Manifest",
                            HasKey = true,
                            ChildItems = new BinaryConfigurationFileItem[]
                            {
                                new BinaryConfigurationFileItem()
                                {
                                    // Each endpoint is a small dictionary holding a "Type" with
                                    // the HTTP method and a "URLTemplate". Placeholders in braces
                                    // such as {Path}, {Page} and {Url} are filled in by whatever
                                    // code expands these templates. "UrlEndpoint" consists of
                                    // nothing but {Url}, so the whole address comes from the
                                    // caller.
                                    Type = ItemType.Dictionary,
                                    Key = "DataSources",
                                    HasKey = true,
                                    ChildItems = new BinaryConfigurationFileItem[]
                                    {
                                        new BinaryConfigurationFileItem()
                                        {
                                            // All endpoint keys end in "Endpoint" and sit at the
                                            // same depth. A new data source added here should use
                                            // the same two child keys.
                                            Type = ItemType.Dictionary,
                                            Key = "TopicsEndpoint",
                                            HasKey = true,
                                            ChildItems = new BinaryConfigurationFileItem[]
                                            {
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET" },
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/topics/" },
                                            }
                                        },
                                        new BinaryConfigurationFileItem()
                                        {
                                            Type = ItemType.Dictionary,
                                            Key = "SponsorshipsEndpoint",
                                            HasKey = true,
                                            ChildItems = new BinaryConfigurationFileItem[]
                                            {
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET" },
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/sponsorships/today/" },
                                            }
                                        },
                                        new BinaryConfigurationFileItem()
                                        {
                                            Type = ItemType.Dictionary,
                                            Key = "NewslettersEndpoint",
                                            HasKey = true,
                                            ChildItems = new BinaryConfigurationFileItem[]
                                            {
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET" },
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/newsletters/" },
                                            }
                                        },
                                        new BinaryConfigurationFileItem()
                                        {
                                            Type = ItemType.Dictionary,
                                            Key = "NewsEndpoint",
                                            HasKey = true,
                                            ChildItems = new BinaryConfigurationFileItem[]
                                            {
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET" },
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/news/{Path}/page/{Page}/" },
                                            }
                                        },
                                        new BinaryConfigurationFileItem()
                                        {
                                            Type = ItemType.Dictionary,
                                            Key = "LearningEndpoint",
                                            HasKey = true,
                                            ChildItems = new BinaryConfigurationFileItem[]
                                            {
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET" },
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/learning/{Path}/page/{Page}/" },
                                            }
                                        },
                                        new BinaryConfigurationFileItem()
                                        {
                                            Type = ItemType.Dictionary,
                                            Key = "SamplesEndpoint",
                                            HasKey = true,
                                            ChildItems = new BinaryConfigurationFileItem[]
                                            {
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET" },
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/samples/{Path}/page/{Page}/" },
                                            }
                                        },
                                        new BinaryConfigurationFileItem()
                                        {
                                            Type = ItemType.Dictionary,
                                            Key = "CommunitiesEndpoint",
                                            HasKey = true,
                                            ChildItems = new BinaryConfigurationFileItem[]
                                            {
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET" },
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/communities/{Path}/page/{Page}/" },
                                            }
                                        },
                                        new BinaryConfigurationFileItem()
                                        {
                                            Type = ItemType.Dictionary,
                                            Key = "FunctionsEndpoint",
                                            HasKey = true,
                                            ChildItems = new BinaryConfigurationFileItem[]
                                            {
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET" },
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/functions/{Path}/page/{Page}/" },
                                            }
                                        },
                                        new BinaryConfigurationFileItem()
                                        {
                                            Type = ItemType.Dictionary,
                                            Key = "PeopleEndpoint",
                                            HasKey = true,
                                            ChildItems = new BinaryConfigurationFileItem[]
                                            {
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET" },
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/people/{Path}/page/{Page}/" },
                                            }
                                        },
                                        new BinaryConfigurationFileItem()
                                        {
                                            Type = ItemType.Dictionary,
                                            Key = "FutureEventsEndpoint",
                                            HasKey = true,
                                            ChildItems = new BinaryConfigurationFileItem[]
                                            {
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET" },
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/events/future/{Path}/page/{Page}/" },
                                            }
                                        },
                                        new BinaryConfigurationFileItem()
                                        {
                                            Type = ItemType.Dictionary,
                                            Key = "PastEventsEndpoint",
                                            HasKey = true,
                                            ChildItems = new BinaryConfigurationFileItem[]
                                            {
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET" },
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/events/past/{Path}/page/{Page}/" },
                                            }
                                        },
                                        new BinaryConfigurationFileItem()
                                        {
                                            Type = ItemType.Dictionary,
                                            Key = "EventsEndpoint",
                                            HasKey = true,
                                            ChildItems = new BinaryConfigurationFileItem[]
                                            {
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET" },
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/events/{Path}/page/{Page}/" },
                                            }
                                        },
                                        new BinaryConfigurationFileItem()
                                        {
                                            Type = ItemType.Dictionary,
                                            Key = "UrlEndpoint",
                                            HasKey = true,
                                            ChildItems = new BinaryConfigurationFileItem[]
                                            {
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET" },
                                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "{Url}" },
                                            }
                                        },
                                    },
                                },
                                new BinaryConfigurationFileItem()
                                {
                                    Type = ItemType.Dictionary,
                                    Key = "Networking",
                                    HasKey = true,
                                    ChildItems = new BinaryConfigurationFileItem[]
                                    {
                                        new BinaryConfigurationFileItem() { Type = ItemType.Int32, Key = "Timeout", HasKey = true, Int32Value = 10 },
                                        new BinaryConfigurationFileItem() { Type = ItemType.Int32, Key = "RetryCount", HasKey = true, Int32Value = 0 },
                                        new BinaryConfigurationFileItem() { Type = ItemType.Int32, Key = "RetryDelay", HasKey = true, Int32Value = 5 },
                                    },
                                },
                                new BinaryConfigurationFileItem()
                                {
                                    Type = ItemType.Dictionary,
                                    Key = "Features",
                                    HasKey = true,
                                    ChildItems = new BinaryConfigurationFileItem[]
                                    {
                                        new BinaryConfigurationFileItem()
                                        {
                                            // Each feature switch is a dictionary with a single
                                            // Bool named "Enabled". Here TopicPromoCards is off,
                                            // while PromptToRate and WelcomeExperience are on.
                                            Type = ItemType.Dictionary,
                                            Key = "TopicPromoCards",
                                            HasKey = true,
                                            ChildItems = new BinaryConfigurationFileItem[]
                                            {
                                                new BinaryConfigurationFileItem() { Type = ItemType.Bool, Key = "Enabled", HasKey = true, BoolValue = false }
                                            }
                                        },
                                        new BinaryConfigurationFileItem()
                                        {
                                            Type = ItemType.Dictionary,
                                            Key = "PromptToRate",
                                            HasKey = true,
                                            ChildItems = new BinaryConfigurationFileItem[]
                                            {
                                                new BinaryConfigurationFileItem() { Type = ItemType.Bool, Key = "Enabled", HasKey = true, BoolValue = true }
                                            }
                                        },
                                        new BinaryConfigurationFileItem()
                                        {
                                            Type = ItemType.Dictionary,
                                            Key = "WelcomeExperience",
                                            HasKey = true,
                                            ChildItems = new BinaryConfigurationFileItem[]
                                            {
                                                new BinaryConfigurationFileItem() { Type = ItemType.Bool, Key = "Enabled", HasKey = true, BoolValue = true }
                                            }
                                        },
                                    },
                                },
                            },
                        },
                        new BinaryConfigurationFileItem()
                        {
                            Type = ItemType.Dictionary,
                            Key = "Custom",
                            HasKey = true,
                            ChildItems = new BinaryConfigurationFileItem[]
                            {
                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "PrivacyStatementLink", HasKey = true, StringValue = "https://newsapp.example/privacy-policy" },
                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "AppTopic", HasKey = true, StringValue = "Power Apps" },
                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "ExcludedTopics", HasKey = true },
                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "GitHubRepository", HasKey = true, StringValue = "https://repo.example/sample-org/powerapps" },
                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "FirstPartyUrlPattern", HasKey = true, StringValue = "^https:\\/\\/(newsapp\\.example|newsapp-pages\\.example|images\\.example)\\/.*" },
                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "ImageCacheUrl", HasKey = true, StringValue = "https://images.example/microsoft-power-apps-images/{0}.jpg" },
                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "FeedbackReportUrl", HasKey = true, StringValue = "https://newsapp.example/powerapps/contributing/" },
                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "ContributingUrl", HasKey = true, StringValue = "https://newsapp.example/powerapps/contributing" },
                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "ContactInfoUrl", HasKey = true, StringValue = "https://newsapp.example/contact" },
                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "RapidApiHost", HasKey = true, StringValue = "powerapps1.p.rapidapi.com" },
                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "RapidApiKey", HasKey = true, StringValue = "YOUR_RAPIDAPI_KEY" },
                                new BinaryConfigurationFileItem()
                                {
                                    Type = ItemType.Dictionary,
                                    Key = "NewsConfiguration",
                                    HasKey = true,
                                    ChildItems = new BinaryConfigurationFileItem[]
                                    {
                                        new BinaryConfigurationFileItem() { Type = ItemType.Bool, Key = "SeparateTodayNews", HasKey = true, BoolValue = false },
                                        new BinaryConfigurationFileItem() { Type = ItemType.Bool, Key = "ShowFakeNews", HasKey = true, BoolValue = false },
                                    }
                                },
                                new BinaryConfigurationFileItem()
                                {
                                    Type = ItemType.Dictionary,
                                    Key = "NewsletterConfiguration",
                                    HasKey = true,
                                    ChildItems = new BinaryConfigurationFileItem[]
                                    {
                                        new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "CreateSubscriberEndpoint", HasKey = true, StringValue = "https://newsapp.example/wp-json/wp/v2/wpo_mailster" },
                                        new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "APIKey", HasKey = true, StringValue = "YOUR_NEWSLETTER_API_KEY" },
                                        new BinaryConfigurationFileItem()
                                        {
                                            Type = ItemType.List,
                                            Key = "ListIds",
                                            HasKey = true,
                                            ChildItems = new BinaryConfigurationFileItem[]
                                            {
                                                new BinaryConfigurationFileItem() { Type = ItemType.Int32, Key = "", HasKey = false, Int32Value = 1 },
                                                new BinaryConfigurationFileItem() { Type = ItemType.Int32, Key = "", HasKey = false, Int32Value = 5 },
                                            }
                                        },
                                    }
                                },
                                new BinaryConfigurationFileItem()
                                {
                                    Type = ItemType.Dictionary,
                                    Key = "CacheConfiguration",
                                    HasKey = true,
                                    ChildItems = new BinaryConfigurationFileItem[]
                                    {
                                        new BinaryConfigurationFileItem() { Type = ItemType.Int32, Key = "DefaultMaxRetentionTimeInDays", HasKey = true, Int32Value = 1 },
                                        new BinaryConfigurationFileItem() { Type = ItemType.Int32, Key = "DefaultExpiry", HasKey = true, Int32Value = 1800 },
                                    }
                                },
                                new BinaryConfigurationFileItem() { Type = ItemType.String, Key = "Market", HasKey = true, StringValue = "de-de" },
                                new BinaryConfigurationFileItem() { Type = ItemType.Dictionary, Key = "Overrides", HasKey = true }
                            },
                        }
                    }
            };
            // The whole literal tree is handed to ParseItem in one call, and only its result is
            // kept; the raw item graph is not stored on the instance, so nothing else can reach it
            // through this class.
            dictionary = DictionaryConfigurationItem.ParseItem(README);
        }
    }
}
