/*
 * Holds one assignment's details for binding: id, title, description, the assignment and reply
 * attachments, a reply comment, an attachment extension and an Error. Every setter compares with
 * the current value and returns early on a match, otherwise stores it and raises PropertyChanged
 * through Prism's BindableBase. The helper methods work on a file name passed in, not on the
 * object's own fields: one returns the text after the last dot, and three test the ending for
 * image, PDF or Word types.
 */
using System;
using Prism.Mvvm;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class StudentAssignmentDetailsDTO : BindableBase
    {
        private int assignmentId;

        public int AssignmentId
        {
            get => assignmentId;
            set
            {
                if (assignmentId == value)
                {
                    return;
                }

                assignmentId = value;
                OnPropertyChanged();
            }
        }

        private string assTitle;

        public string AssTitle
        {
            get => assTitle;
            set
            {
                if (string.Equals(assTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                assTitle = value;
                OnPropertyChanged();
            }
        }

        private string assDescription;

        public string AssDescription
        {
            get => assDescription;
            set
            {
                if (string.Equals(assDescription, value, StringComparison.Ordinal))
                {
                    return;
                }

                assDescription = value;
                OnPropertyChanged();
            }
        }

        private string attachmnet;
        /// <summary>
        /// AssAttachment is backed by the field attachmnet and names itself explicitly in the
        /// notice.
        /// </summary>
        public string AssAttachment
        {
            get => attachmnet;
            set
            {
                if (string.Equals(attachmnet, value, StringComparison.Ordinal))
                {
                    return;
                }
                attachmnet = value;
                RaisePropertyChanged(nameof(AssAttachment));
            }
        }
        private string _ReplyAttachment;
        public string ReplyAttachment
        {
            get => _ReplyAttachment;
            set
            {
                if (string.Equals(_ReplyAttachment, value, StringComparison.Ordinal))
                {
                    return;
                }
                // SetProperty does both the store and the notice for ReplyAttachment.
                SetProperty(ref _ReplyAttachment, value);
            }
        }

        private string replyComment;

        public string ReplyComment
        {
            get => replyComment;
            set
            {
                if (string.Equals(replyComment, value, StringComparison.Ordinal))
                {
                    return;
                }

                replyComment = value;
                OnPropertyChanged();
            }
        }

        private string attachmentExtension;

        /// <summary>
        /// Stored exactly as given; nothing in this class fills it from FileExtension.
        /// </summary>
        public string AttachmentExtension
        {
            get => attachmentExtension;
            set
            {
                if (string.Equals(attachmentExtension, value, StringComparison.Ordinal))
                {
                    return;
                }

                attachmentExtension = value;
                OnPropertyChanged();
            }
        }

        private Error err;

        public Error Error
        {
            get => err;
            set
            {
                // The static object.Equals is used, so two nulls match and raise nothing;
                // otherwise equality follows whatever Error defines.
                if (Equals(err, value))
                {
                    return;
                }

                err = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Returns the text after the last dot, or an empty string for null.
        /// </summary>
        public string FileExtension(string AssignmentAttachment)
        {
            if (AssignmentAttachment == null)
            {
                return string.Empty;
            }
            // Splits on every dot and takes the last piece: "report.v2.pdf" gives "pdf", a name
            // with no dot comes back whole, and a trailing dot gives an empty string.
            var Extension = AssignmentAttachment.Split('.');

            return Extension[Extension.Length - 1];
        }

        public bool HasImageExtension(string AssignmentAttachment)
        {
            if (AssignmentAttachment == null)
            {
                return false;
            }
            // EndsWith is case-sensitive here, so "photo.PNG" returns false; only the lower-case
            // .png, .jpg and .jpeg endings pass.
            if (AssignmentAttachment.EndsWith(".png") || AssignmentAttachment.EndsWith(".jpg") || AssignmentAttachment.EndsWith(".jpeg") )
            {
                return true;
            }
            return false;
        }

        public bool IsPDFExtension(string AssignmentAttachment)
        {
            if (AssignmentAttachment == null)
            {
                return false;
            }
            // Same case-sensitive test, for a lower-case .pdf ending.
            if (AssignmentAttachment.EndsWith(".pdf"))
            {
                return true;
            }
            return false;
        }

        public bool IsWordExtension(string AssignmentAttachment)
        {
            if (AssignmentAttachment == null)
            {
                return false;
            }
            // Both checks are needed because a name ending in .docx does not also end in .doc.
            if (AssignmentAttachment.EndsWith(".doc") || AssignmentAttachment.EndsWith(".docx") )
            {
                return true;
            }
            return false;
        }
    }
}
