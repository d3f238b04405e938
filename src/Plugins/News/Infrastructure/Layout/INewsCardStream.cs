/*
 * Extends the behaviour-aware card stream contract with a QueryPath string and two settable
 * DateTimeOffset values, FromDateTime and ToDateTime.
 */
using System;

using Shared.Core.Infrastructure.Layout;

namespace Plugins.News.Infrastructure.Layout
{
    public interface INewsCardStream : ICardStreamWithBehaviour
    {
        DateTimeOffset FromDateTime { get; set; }

        DateTimeOffset ToDateTime { get; set; }

        string QueryPath { get; set; }
    }
}
