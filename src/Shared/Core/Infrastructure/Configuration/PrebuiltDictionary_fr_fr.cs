/*
 * Supplies one fixed configuration tree, marked for the fr-fr market, as a
 * DictionaryConfigurationItem built on first request and reused afterwards. GetDictionary is the
 * public entry point. While the cached field is still null it runs InitializeDictionary. That
 * method assembles the whole tree as nested BinaryConfigurationFileItem literals, passes the root
 * to DictionaryConfigurationItem.ParseItem and stores the result. Under an unkeyed root the tree
 * has two branches: Manifest, with data source endpoints, networking numbers and feature switches,
 * and Custom, with app-specific strings, nested settings groups, the market code and an Overrides
 * group.
 */
using System;
using System.Collections.Generic;

namespace Shared.Core.Infrastructure.Configuration {
    /// <summary>
    /// Takes no input: each instance builds and keeps its own copy of the tree, so two instances
    /// yield two separately parsed dictionaries from the same literal.
    /// </summary>
    public class PrebuiltDictionary_fr_fr {
        /// <summary>
        /// Null until the first GetDictionary call on this instance; the only assignment is the
        /// ParseItem result at the end of InitializeDictionary, and nothing in this class resets
        /// it.
        /// </summary>
        private DictionaryConfigurationItem dictionary;
        /// <summary>
        /// Lazy, per-instance access with no argument to choose a market, since the market value is
        /// fixed inside the literal tree built by InitializeDictionary.
        /// </summary>
        public DictionaryConfigurationItem GetDictionary() {
            // The null check is the only guard against rebuilding: if ParseItem ever returned
            // null, the field would stay null and every later call would rebuild and reparse the
            // whole tree.
            if (dictionary == null)
            {
                // Fills the field as a side effect; the method returns nothing, so the read below
                // depends on the assignment made at the end of InitializeDictionary.
                InitializeDictionary();
            }
            // Returns whatever the field holds after the optional build. On a repeat call on the
            // same instance this is the same reference handed out before, not a fresh parse.
            return dictionary;
        }
        /// <summary>
        /// Builds the literal tree, parses it in one pass, then overwrites the field
        /// unconditionally, so an extra call would replace the cached dictionary with a newly
        /// parsed one; only GetDictionary calls it, and only while the field is null. Besides
        /// endpoints, Manifest holds Networking integers (Timeout 10, RetryCount 0, RetryDelay 5)
        /// and three Features groups with one Enabled switch each: TopicPromoCards off,
        /// PromptToRate and WelcomeExperience on. Custom adds CacheConfiguration integers
        /// (DefaultMaxRetentionTimeInDays 1, DefaultExpiry 1800), two NewsConfiguration switches
        /// both false, and the Market string fr-fr.
        /// </summary>
        private void InitializeDictionary() {
            // The raw node tree exists only in this local; the class keeps just the parsed result.
            // Under Manifest, DataSources holds thirteen endpoint groups, each pairing a Type of
            // GET with a URLTemplate. Nine paged groups carry {Path} and {Page} placeholders,
            // UrlEndpoint's template is only {Url}, and the topics, today's sponsorships and
            // newsletters templates have no placeholders. Nothing here fills the placeholders, so
            // they reach ParseItem as literal text.
            BinaryConfigurationFileItem binaryConfigurationFileItem;
            // Each node names its kind in Type: Dictionary and List nodes carry children in
            // ChildItems, and leaves carry a single value in the field matching Type, with every
            // other value field left null, 0 or false. Keyed entries set HasKey true. The root and
            // the two ListIds elements (Int32 values 1 and 5) set HasKey false with an empty Key.
            // Two nodes hold nulls as written: ExcludedTopics is a String leaf whose StringValue
            // is null, and Overrides is a Dictionary whose ChildItems is null rather than an empty
            // array. Code reading these nodes meets null in both places.
            binaryConfigurationFileItem = new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "", HasKey = false, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "Manifest", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "DataSources", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "TopicsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/topics/", Int32Value = 0, BoolValue = false, ChildItems = null },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "SponsorshipsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/sponsorships/today/", Int32Value = 0, BoolValue = false, ChildItems = null },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "NewslettersEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/newsletters/", Int32Value = 0, BoolValue = false, ChildItems = null },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "NewsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/news/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false, ChildItems = null },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "LearningEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/learning/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false, ChildItems = null },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "SamplesEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/samples/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false, ChildItems = null },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "CommunitiesEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/communities/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false, ChildItems = null },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "FunctionsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/functions/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false, ChildItems = null },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "PeopleEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/people/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false, ChildItems = null },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "FutureEventsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/events/future/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false, ChildItems = null },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "PastEventsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/events/past/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false, ChildItems = null },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "EventsEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "https://rapidapi.p.rapidapi.com/events/{Path}/page/{Page}/", Int32Value = 0, BoolValue = false, ChildItems = null },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "UrlEndpoint", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Type", HasKey = true, StringValue = "GET", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "URLTemplate", HasKey = true, StringValue = "{Url}", Int32Value = 0, BoolValue = false, ChildItems = null },
            } },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "Networking", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.Int32, Key = "Timeout", HasKey = true, StringValue = null, Int32Value = 10, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.Int32, Key = "RetryCount", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.Int32, Key = "RetryDelay", HasKey = true, StringValue = null, Int32Value = 5, BoolValue = false, ChildItems = null },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "Features", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "TopicPromoCards", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.Bool, Key = "Enabled", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = null },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "PromptToRate", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.Bool, Key = "Enabled", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = true, ChildItems = null },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "WelcomeExperience", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.Bool, Key = "Enabled", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = true, ChildItems = null },
            } },
            } },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "Custom", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "PrivacyStatementLink", HasKey = true, StringValue = "https://newsapp.example/privacy-policy", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "AppTopic", HasKey = true, StringValue = "Power Apps", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "ExcludedTopics", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "GitHubRepository", HasKey = true, StringValue = "https://repo.newsapp.example/powerapps", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "FirstPartyUrlPattern", HasKey = true, StringValue = "^https:\\/\\/(newsapp\\.example|pages\\.newsapp\\.example|images\\.newsapp\\.example)\\/.*", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "ImageCacheUrl", HasKey = true, StringValue = "https://images.newsapp.example/microsoft-power-apps-images/{0}.jpg", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "FeedbackReportUrl", HasKey = true, StringValue = "https://newsapp.example/powerapps/contributing/", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "ContributingUrl", HasKey = true, StringValue = "https://newsapp.example/powerapps/contributing", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "ContactInfoUrl", HasKey = true, StringValue = "https://newsapp.example/contact", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "RapidApiHost", HasKey = true, StringValue = "powerapps1.p.rapidapi.com", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "RapidApiKey", HasKey = true, StringValue = "YOUR_RAPIDAPI_KEY", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "NewsConfiguration", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.Bool, Key = "SeparateTodayNews", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.Bool, Key = "ShowFakeNews", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = null },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "NewsletterConfiguration", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "CreateSubscriberEndpoint", HasKey = true, StringValue = "https://newsapp.example/wp-json/wp/v2/wpo_mailster", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "APIKey", HasKey = true, StringValue = "YOUR_NEWSLETTER_API_KEY", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.List, Key = "ListIds", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.Int32, Key = "", HasKey = false, StringValue = null, Int32Value = 1, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.Int32, Key = "", HasKey = false, StringValue = null, Int32Value = 5, BoolValue = false, ChildItems = null },
            } },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "CacheConfiguration", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = new BinaryConfigurationFileItem[] {
            new BinaryConfigurationFileItem { Type = ItemType.Int32, Key = "DefaultMaxRetentionTimeInDays", HasKey = true, StringValue = null, Int32Value = 1, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.Int32, Key = "DefaultExpiry", HasKey = true, StringValue = null, Int32Value = 1800, BoolValue = false, ChildItems = null },
            } },
            new BinaryConfigurationFileItem { Type = ItemType.String, Key = "Market", HasKey = true, StringValue = "fr-fr", Int32Value = 0, BoolValue = false, ChildItems = null },
            new BinaryConfigurationFileItem { Type = ItemType.Dictionary, Key = "Overrides", HasKey = true, StringValue = null, Int32Value = 0, BoolValue = false, ChildItems = null },
            } },
            } };
            // Converts the raw node tree into the DictionaryConfigurationItem form that
            // GetDictionary returns. The assignment happens only after the whole literal has been
            // built, so the field never holds a partial tree. An exception thrown by ParseItem
            // skips the assignment and leaves the field null, so the next GetDictionary call tries
            // the whole build again.
            dictionary = DictionaryConfigurationItem.ParseItem(binaryConfigurationFileItem);
        }
    }
}
