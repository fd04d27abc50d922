/*
 * Base for anything likable and commentable: liker names and nested comments, both starting as
 * empty lists.
 */
using System.Collections.Generic;
using Common.SharedObject.Conversations;

namespace Common.SharedObject
{
    public abstract class ElementBase
    {
        public List<string> Likes { get; set; } = new List<string>();
        public List<LocalComment> Comments { get; set; } = new List<LocalComment>();
    }
}
