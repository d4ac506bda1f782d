/*
 * Defines the PopupNews exchange. The request sends Phone and Pass plus a long LastSyncTime, and
 * the response returns a list of News items under the property ChildPrices. Each News entry
 * carries an Id, a byte Type, Title, Content and ExternalLink strings, an AllowedDisplayCount, and
 * BeginTime, EndTime and CreatedTime as long values.
 */
using Shared.Connect.SerializeByte;
using System;
using System.Collections.Generic;

namespace Shared.Connect.Http
{
    public class PopupNewsRequest
    {
        [PropertyIndex(Index = 0)]
        public string Phone { get; set; }
        [PropertyIndex(Index = 1)]
        public string Pass { get; set; }
        [PropertyIndex(Index = 2)]
        public long LastSyncTime { get; set; }
    }
    public class PopupNewsResponse
    {
       /// <summary>
       /// Numbered 1 here, while PopupNewsV2Response places its News list at index 0.
       /// </summary>
       [PropertyIndex(Index = 1)]
        public List<News> ChildPrices { get; set; }
    }
    public class News
    {
        [PropertyIndex(Index = 0)]
        public string Id { get; set; }
        [PropertyIndex(Index = 1)]
        public byte Type { get; set; }
        [PropertyIndex(Index = 2)]
        public string Title { get; set; }
        [PropertyIndex(Index = 3)]
        public string Content { get; set; }
        [PropertyIndex(Index = 4)]
        public string ExternalLink { get; set; }
        [PropertyIndex(Index = 5)]
        public int AllowedDisplayCount { get; set; }
        [PropertyIndex(Index = 6)]
        public long BeginTime { get; set; }
        [PropertyIndex(Index = 7)]
        public long EndTime { get; set; }
        [PropertyIndex(Index = 8)]
        public long CreatedTime { get; set; }
        [PropertyIndex(Index = 9)]
        public int ImageData { get; set; }
    }
}
