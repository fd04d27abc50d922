/*
 * One rating stored on the movie side, used for actor notes and category items, with inherited
 * likes and comments.
 */
using System;

namespace Common.SharedObject.Cinemas
{
    public class EvaluatedItem : ElementBase
    {
        public Guid? Id { get; set; }
        public double Note { get; set; }
        public string Noter { get; set; }
        public string Comment { get; set; }
        public EvaluateElementType Type { get; set; }
    }
}
