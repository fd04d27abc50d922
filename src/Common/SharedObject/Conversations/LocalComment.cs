/*
 * A comment with an id, an author and text; as an ElementBase it can itself hold likes and
 * replies.
 */
using System;

namespace Common.SharedObject.Conversations
{
    public class LocalComment : ElementBase
    {
        public Guid Id { get; set; }
        public string Commentator { get; set; }
        public string Text { get; set; }
    }
}
