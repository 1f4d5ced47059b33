/*
 * Builds a read-only set of per-kind action objects from a JSON object describing what happened to
 * a drive item. The internal constructor looks up each of ten keys (comment, create, delete, edit,
 * mention, move, rename, restore, share, version). It constructs the matching action only when
 * that key holds an object, so each property is null unless its action was present.
 * DriveItemActivity creates it from its "action" key, and the public constructor yields a set with
 * every property null.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Files
{
    /// <summary>
    /// Several properties may be non-null at once; nothing here limits an activity to a single
    /// action kind.
    /// </summary>
    public class DriveItemActionSet
    {
        public CommentAction Comment
        {
            get { return comment; }
        }

        public CreateAction Create
        {
            get { return create; }
        }

        public DeleteAction Delete
        {
            get { return delete; }
        }

        public EditAction Edit
        {
            get { return edit; }
        }

        public MentionAction Mention
        {
            get { return mention; }
        }

        public MoveAction Move
        {
            get { return move; }
        }

        public RenameAction Rename
        {
            get { return rename; }
        }

        public RestoreAction Restore
        {
            get { return restore; }
        }

        public ShareAction Share
        {
            get { return share; }
        }

        public VersionAction Version
        {
            get { return version; }
        }

        /// <summary>
        /// The fields are readonly and assigned only in the JSON constructor, so a set never
        /// changes after it is built.
        /// </summary>
        private readonly CommentAction comment;
        private readonly CreateAction create;
        private readonly DeleteAction delete;
        private readonly EditAction edit;
        private readonly MentionAction mention;
        private readonly MoveAction move;
        private readonly RenameAction rename;
        private readonly RestoreAction restore;
        private readonly ShareAction share;
        private readonly VersionAction version;

        public DriveItemActionSet()
        {

        }

        /// <summary>
        /// Expects a non-null jsonObject. Each lookup is independent, so a missing key affects only
        /// its own property, and keys other than the ten are ignored.
        /// </summary>
        internal DriveItemActionSet(JsonObject jsonObject)
        {
            // A null lookup result leaves comment null; the same null check guards each of the
            // nine lookups below.
            JsonObject commentJsonObject = jsonObject.GetObjectValue("comment");
            if (commentJsonObject != null)
            {
                comment = new CommentAction(commentJsonObject);
            }

            JsonObject createJsonObject = jsonObject.GetObjectValue("create");
            if (createJsonObject != null)
            {
                create = new CreateAction(createJsonObject);
            }

            JsonObject deleteJsonObject = jsonObject.GetObjectValue("delete");
            if (deleteJsonObject != null)
            {
                delete = new DeleteAction(deleteJsonObject);
            }

            // EditAction reads nothing from its object, so a non-null Edit is the only information
            // an edit entry carries here.
            JsonObject editJsonObject = jsonObject.GetObjectValue("edit");
            if (editJsonObject != null)
            {
                edit = new EditAction(editJsonObject);
            }

            JsonObject mentionJsonObject = jsonObject.GetObjectValue("mention");
            if (mentionJsonObject != null)
            {
                mention = new MentionAction(mentionJsonObject);
            }

            JsonObject moveJsonObject = jsonObject.GetObjectValue("move");
            if (moveJsonObject != null)
            {
                move = new MoveAction(moveJsonObject);
            }

            JsonObject renameJsonObject = jsonObject.GetObjectValue("rename");
            if (renameJsonObject != null)
            {
                rename = new RenameAction(renameJsonObject);
            }

            JsonObject restoreJsonObject = jsonObject.GetObjectValue("restore");
            if (restoreJsonObject != null)
            {
                restore = new RestoreAction(restoreJsonObject);
            }

            JsonObject shareJsonObject = jsonObject.GetObjectValue("share");
            if (shareJsonObject != null)
            {
                share = new ShareAction(shareJsonObject);
            }

            JsonObject versionJsonObject = jsonObject.GetObjectValue("version");
            if (versionJsonObject != null)
            {
                version = new VersionAction(versionJsonObject);
            }
        }
    }
}
