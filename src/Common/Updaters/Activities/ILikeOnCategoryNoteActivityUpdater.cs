/*
 * Contract for logging likes on category notes and removing them by note, liker and note kind.
 */
using System;
using Common.SharedObject;

namespace Common.Updaters.Activities
{
    public interface ILikeOnCategoryNoteActivityUpdater
    {
        void Add(string movieId, Guid noteId, string liker, string userId);
        void Remove(Guid noteId, string liker, ElementNoterType noterType);
    }
}
