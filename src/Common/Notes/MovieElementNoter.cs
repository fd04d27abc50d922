/*
 * Abstract base for the noters. It declares the note operations every subclass must implement:
 * adding a description, liking, and adding or removing comments on notes and on comments.
 * Container gives subclasses the shared container, read from UnityContainerCommon on each access,
 * so every noter resolves from the same lazily built instance.
 */
using System;
using Common.Containers;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Notes
{
    public abstract class MovieElementNoter : IMovieElementNoter
    {
        protected IUnityContainer Container => UnityContainerCommon.GetContainer();

        public abstract void AddDescriptionToNote(string noter, string entityId, Guid elementId, string description);
        public abstract void LikeNote(string entityId, Guid elementId, string liker, bool toLike);
        public abstract LocalComment AddCommentToNote(string entityId, Guid elementId, string commentator, string comment);
        public abstract void RemoveCommentFromNote(string entityId, Guid elementId, Guid commentId);
        public abstract void LikeComment(string entityId, Guid elementId, Guid commentId, string liker, bool tolike);
        public abstract LocalComment AddCommentToComment(string entityId, Guid elementId, Guid commentId, string commentator, string comment);
        public abstract void RemoveCommentFromComment(string entityId, Guid elementId, Guid commentParentId, Guid commentId);
    }
}
