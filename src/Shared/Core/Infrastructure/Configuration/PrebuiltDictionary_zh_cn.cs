/*
 * Builds, on first request, a fixed tree of typed configuration items for the zh-cn market, passes
 * it to DictionaryConfigurationItem.ParseItem and caches what that returns. GetDictionary is the
 * only public entry: it runs InitializeDictionary while the cached field is null, then returns the
 * cached result. The tree has a keyless root with two branches. Manifest holds data-source
 * endpoints, networking numbers and feature switches; Custom holds links, host and key strings,
 * news, newsletter and cache settings, the market name and overrides. Items are built children
 * first and linked to their parents afterwards, so every child array is complete before ParseItem
 * sees the root.
 */
using System;

namespace Shared.Core.Infrastructure.Configuration {
    /// <summary>
    /// Every instance produces the same constant configuration; the class takes no parameters and
    /// keeps only the parsed result.
    /// </summary>
    public class PrebuiltDictionary_zh_cn {

        /// <summary>
        /// Null until the first GetDictionary call; afterwards holds whatever ParseItem returned
        /// for the root item, and is not reassigned while it stays non-null.
        /// </summary>
        private DictionaryConfigurationItem dictionary;

        /// <summary>
        /// The first call pays for building and parsing the whole tree; later calls return the same
        /// cached object without rebuilding.
        /// </summary>
        public DictionaryConfigurationItem GetDictionary() {
            // The field doubles as the "already built" flag, so if ParseItem yielded null, the
            // next call would build and parse the tree again.
            if (dictionary == null) {
                InitializeDictionary();
            }
            return dictionary;
        }

        /// <summary>
        /// Leaf dictionaries get their ChildItems inline. The root, Manifest, DataSources,
        /// Features, Custom and NewsletterConfiguration have children held in named variables, so
        /// they are created first and given ChildItems only once those children exist. Every item
        /// sets Type, Key, HasKey and all three value fields, but only the field matching Type
        /// carries data; the others stay null, 0 or false.
        /// </summary>
        private void InitializeDictionary() {
            // The root has an empty Key and HasKey false, the same pair the ListIds entries use,
            // while every item placed inside a dictionary sets HasKey true with a non-empty Key.
            BinaryConfigurationFileItem item0 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = string.Empty, HasKey = false, StringValue = null, Int32Value = 0, BoolValue = false };
            // Manifest groups DataSources, Networking and Features, attached at the ChildItems
            // assignment further down once all three exist.
            BinaryConfigurationFileItem item0Item0 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "Manifest", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false };
            // DataSources holds thirteen endpoint dictionaries, each with exactly two string
            // children: Type, which is GET in every case, and URLTemplate.
            BinaryConfigurationFileItem item0Item0Item0 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "DataSources", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false };
            // TopicsEndpoint, SponsorshipsEndpoint and NewslettersEndpoint have templates with no
            // brace placeholders.
            BinaryConfigurationFileItem item0Item0Item0Item0 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "TopicsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/topics/", Int32Value = 0, BoolValue = false },
            } };
            BinaryConfigurationFileItem item0Item0Item0Item1 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "SponsorshipsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/sponsorships/today/", Int32Value = 0, BoolValue = false },
            } };
            BinaryConfigurationFileItem item0Item0Item0Item2 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "NewslettersEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/newsletters/", Int32Value = 0, BoolValue = false },
            } };
            // From NewsEndpoint through EventsEndpoint, nine templates end in a {Path} segment
            // followed by page/{Page}/. For example, putting a slug in Path and 2 in Page would
            // give a URL ending in /news/<slug>/page/2/.
            BinaryConfigurationFileItem item0Item0Item0Item3 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "NewsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/news/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false },
            } };
            BinaryConfigurationFileItem item0Item0Item0Item4 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "LearningEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/learning/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false },
            } };
            BinaryConfigurationFileItem item0Item0Item0Item5 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "SamplesEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/samples/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false },
            } };
            BinaryConfigurationFileItem item0Item0Item0Item6 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "CommunitiesEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/communities/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false },
            } };
            BinaryConfigurationFileItem item0Item0Item0Item7 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "FunctionsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/functions/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false },
            } };
            BinaryConfigurationFileItem item0Item0Item0Item8 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "PeopleEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/people/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false },
            } };
            // The FutureEvents and PastEvents templates add a future or past segment before
            // {Path}; EventsEndpoint omits it.
            BinaryConfigurationFileItem item0Item0Item0Item9 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "FutureEventsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/events/future/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false },
            } };
            BinaryConfigurationFileItem item0Item0Item0Item10 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "PastEventsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/events/past/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false },
            } };
            BinaryConfigurationFileItem item0Item0Item0Item11 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "EventsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/events/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false },
            } };
            // UrlEndpoint's template is only the {Url} placeholder, so the whole address comes
            // from that one value instead of a fixed base.
            BinaryConfigurationFileItem item0Item0Item0Item12 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "UrlEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "{Url}", Int32Value = 0, BoolValue = false },
            } 
            };
            // This array fixes the order of endpoints under DataSources. A new endpoint needs both
            // a variable above and an entry here; otherwise it is built but never attached to the
            // tree.
            item0Item0Item0.ChildItems = new BinaryConfigurationFileItem[] {
            item0Item0Item0Item0,
            item0Item0Item0Item1,
            item0Item0Item0Item2,
            item0Item0Item0Item3,
            item0Item0Item0Item4,
            item0Item0Item0Item5,
            item0Item0Item0Item6,
            item0Item0Item0Item7,
            item0Item0Item0Item8,
            item0Item0Item0Item9,
            item0Item0Item0Item10,
            item0Item0Item0Item11,
            item0Item0Item0Item12,
            };
            // Networking holds three Int32 values: Timeout 10, RetryCount 0 and RetryDelay 5. No
            // unit is attached to any of them.
            BinaryConfigurationFileItem item0Item0Item1 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "Networking", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.Int32, Key = "Timeout", HasKey = true, StringValue = null, Int32Value = 10, BoolValue = false },
            new BinaryConfigurationFileItem { Type = ItemType.Int32, Key = "RetryCount", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false },
            new BinaryConfigurationFileItem { Type = ItemType.Int32, Key = "RetryDelay", HasKey = true, StringValue = null, Int32Value = 5, BoolValue = false },
            } };
            // Features starts empty and is filled at the ChildItems assignment below. Each of its
            // three children is a dictionary holding a single Bool named Enabled.
            BinaryConfigurationFileItem item0Item0Item2 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "Features", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false };
            // TopicPromoCards is switched off, while PromptToRate and WelcomeExperience below are
            // switched on.
            BinaryConfigurationFileItem item0Item0Item2Item0 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "TopicPromoCards", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.Bool, Key = "Enabled", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false },
            } };
            BinaryConfigurationFileItem item0Item0Item2Item1 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "PromptToRate", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.Bool, Key = "Enabled", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = true },
            } };
            BinaryConfigurationFileItem item0Item0Item2Item2 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "WelcomeExperience", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.Bool, Key = "Enabled", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = true },
            } };
            // Lists the three feature dictionaries in declaration order; a new feature must be
            // added here as well as declared.
            item0Item0Item2.ChildItems = new BinaryConfigurationFileItem[] {
            item0Item0Item2Item0,
            item0Item0Item2Item1,
            item0Item0Item2Item2,
            };
            // Attaching Manifest's branches at this point means DataSources and Features already
            // have their ChildItems when this array is built.
            item0Item0.ChildItems = new BinaryConfigurationFileItem[] {
            item0Item0Item0,
            item0Item0Item1,
            item0Item0Item2,
            };
            // Custom holds sixteen entries, mixing plain strings with nested dictionaries, and is
            // joined to the root alongside Manifest at the end.
            BinaryConfigurationFileItem item0Item1 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "Custom", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false };
            BinaryConfigurationFileItem item0Item1Item0 = new BinaryConfigurationFileItem { Type = ItemType.String, Key = "PrivacyStatementLink", HasKey = true, StringValue = "https://vendor.example/privacy-policy", Int32Value = 0, BoolValue = false };
            BinaryConfigurationFileItem item0Item1Item1 = new BinaryConfigurationFileItem { Type = ItemType.String, Key = "AppTopic", HasKey = true, StringValue = "Power Apps", Int32Value = 0, BoolValue = false };
            // ExcludedTopics is a String item whose StringValue is null rather than an empty
            // string.
            BinaryConfigurationFileItem item0Item1Item2 = new BinaryConfigurationFileItem { Type = ItemType.String, Key = "ExcludedTopics", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false };
            BinaryConfigurationFileItem item0Item1Item3 = new BinaryConfigurationFileItem { Type = ItemType.String, Key = "GitHubRepository", HasKey = true, StringValue = "https://github.com/example-org/powerapps", Int32Value = 0, BoolValue = false };
            // The regular expression is anchored at the start: the protocol prefix, then one of
            // three alternative host names, then a slash and anything after it. Backslashes are
            // doubled because this is a regular C# string literal, so the pattern text holds
            // single escapes before each slash and dot.
            BinaryConfigurationFileItem item0Item1Item4 = new BinaryConfigurationFileItem { Type = ItemType.String, Key = "FirstPartyUrlPattern", HasKey = true, StringValue = "^https:\\/\\/(vendor\\.example|pages\\.vendor\\.example|images\\.vendor\\.example)\\/.*", Int32Value = 0, BoolValue = false };
            // The only placeholder, {0}, sits where the image file name goes, just before the .jpg
            // extension.
            BinaryConfigurationFileItem item0Item1Item5 = new BinaryConfigurationFileItem { Type = ItemType.String, Key = "ImageCacheUrl", HasKey = true, StringValue = "https://images.vendor.example/power-apps-images/{0}.jpg", Int32Value = 0, BoolValue = false };
            BinaryConfigurationFileItem item0Item1Item6 = new BinaryConfigurationFileItem { Type = ItemType.String, Key = "FeedbackReportUrl", HasKey = true, StringValue = "https://vendor.example/powerapps/contributing/", Int32Value = 0, BoolValue = false };
            BinaryConfigurationFileItem item0Item1Item7 = new BinaryConfigurationFileItem { Type = ItemType.String, Key = "ContributingUrl", HasKey = true, StringValue = "https://vendor.example/powerapps/contributing", Int32Value = 0, BoolValue = false };
            BinaryConfigurationFileItem item0Item1Item8 = new BinaryConfigurationFileItem { Type = ItemType.String, Key = "ContactInfoUrl", HasKey = true, StringValue = "https://vendor.example/contact", Int32Value = 0, BoolValue = false };
            BinaryConfigurationFileItem item0Item1Item9 = new BinaryConfigurationFileItem { Type = ItemType.String, Key = "RapidApiHost", HasKey = true, StringValue = "powerapps1.p.rapidapi.com", Int32Value = 0, BoolValue = false };
            BinaryConfigurationFileItem item0Item1Item10 = new BinaryConfigurationFileItem { Type = ItemType.String, Key = "RapidApiKey", HasKey = true, StringValue = "<RAPIDAPI_KEY>", Int32Value = 0, BoolValue = false };
            // NewsConfiguration has two Bool switches, SeparateTodayNews and ShowFakeNews, both
            // false.
            BinaryConfigurationFileItem item0Item1Item11 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "NewsConfiguration", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.Bool, Key = "SeparateTodayNews", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false },
            new BinaryConfigurationFileItem { Type = ItemType.Bool, Key = "ShowFakeNews", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false },
            } };
            // Built empty, then given three children at the assignment after them: an endpoint
            // string, a key string and the ListIds list.
            BinaryConfigurationFileItem item0Item1Item12 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "NewsletterConfiguration", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false };
            BinaryConfigurationFileItem item0Item1Item12Item0 = new BinaryConfigurationFileItem { Type = ItemType.String, Key = "CreateSubscriberEndpoint", HasKey = true, StringValue = "https://vendor.example/wp-json/wp/v2/wpo_mailster", Int32Value = 0, BoolValue = false };
            BinaryConfigurationFileItem item0Item1Item12Item1 = new BinaryConfigurationFileItem { Type = ItemType.String, Key = "APIKey", HasKey = true, StringValue = "<NEWSLETTER_API_KEY>", Int32Value = 0, BoolValue = false };
            // ListIds is a List rather than a Dictionary, so its two Int32 entries, 1 and 5, carry
            // no key (empty Key, HasKey false) and are distinguished only by position.
            BinaryConfigurationFileItem item0Item1Item12Item2 = new BinaryConfigurationFileItem { Type = ItemType.List, Key = "ListIds", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.Int32, Key = string.Empty, HasKey = false, StringValue = null, Int32Value = 1, BoolValue = false },
            new BinaryConfigurationFileItem { Type = ItemType.Int32, Key = string.Empty, HasKey = false, StringValue = null, Int32Value = 5, BoolValue = false },
            } };
            // Links the newsletter children in order; ListIds must already be built with its own
            // entries, which it is because it is created inline above.
            item0Item1Item12.ChildItems = new BinaryConfigurationFileItem[] {
            item0Item1Item12Item0,
            item0Item1Item12Item1,
            item0Item1Item12Item2,
            };
            // Both values are plain Int32 with no unit attached, so whatever reads DefaultExpiry
            // decides how 1800 is interpreted; DefaultMaxRetentionTimeInDays is 1.
            BinaryConfigurationFileItem item0Item1Item13 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "CacheConfiguration", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.Int32, Key = "DefaultMaxRetentionTimeInDays", HasKey = true, StringValue = null, Int32Value = 1, BoolValue = false },
            new BinaryConfigurationFileItem { Type = ItemType.Int32, Key = "DefaultExpiry", HasKey = true, StringValue = null, Int32Value = 1800, BoolValue = false },
            } };
            // The Market value zh-cn is the same culture code carried in the class name.
            BinaryConfigurationFileItem item0Item1Item14 = new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Market", HasKey = true, StringValue = "zh-cn", Int32Value = 0, BoolValue = false };
            // Overrides is never given ChildItems, unlike every other Dictionary item here, so it
            // keeps whatever ChildItems the type holds by default.
            BinaryConfigurationFileItem item0Item1Item15 = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "Overrides", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false };
            // Sixteen children in declaration order. As with DataSources, a new Custom entry needs
            // both a variable above and a place in this list.
            item0Item1.ChildItems = new BinaryConfigurationFileItem[] {
            item0Item1Item0,
            item0Item1Item1,
            item0Item1Item2,
            item0Item1Item3,
            item0Item1Item4,
            item0Item1Item5,
            item0Item1Item6,
            item0Item1Item7,
            item0Item1Item8,
            item0Item1Item9,
            item0Item1Item10,
            item0Item1Item11,
            item0Item1Item12,
            item0Item1Item13,
            item0Item1Item14,
            item0Item1Item15,
            };
            // The root gets Manifest, then Custom. This is the last link made, so the tree is
            // complete before parsing.
            item0.ChildItems = new BinaryConfigurationFileItem[] {
            item0Item0,
            item0Item1,
            };
            // ParseItem receives only the root; the nested items reach it through ChildItems. Its
            // result, not the raw tree, is what the field caches and GetDictionary returns.
            dictionary = DictionaryConfigurationItem.ParseItem(item0);
        }
    }
}
