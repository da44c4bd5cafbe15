using System;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.ProjectsView
{
    class PublishProjectOperationFailedException:Exception
    {
        public PublishProjectOperationFailedException(string message):base(message)
        {

        }
        /// <summary>
        /// Creates an exception of type <see cref="PublishProjectOperationFailedException"/>, with the appropriate message,
        /// given the publish operation results.
        /// </summary>
        /// <param name="packageOperation">The publish operation that failed.</param>
        /// <param name="genericErrorMessage">A generic but informative error message to be displayed to the user.</param>
        /// <returns>
        /// The exception to be thrown.
        /// </returns>
        public static PublishProjectOperationFailedException Create(IPublishProjectOperation packageOperation, string genericErrorMessage)
        {
            // With zero or several errors no single message explains the failure, so the caller's
            // generic message is used instead.
            if (packageOperation.Result.ErrorCount != 1)
                return new PublishProjectOperationFailedException(genericErrorMessage);
            //if the operation failed but there was one error, it means it's probably related with the server. Use that error message. 
            return new PublishProjectOperationFailedException(Array.Find(packageOperation.Result.Messages, m => m.Level == MessageLevel.Error).Message);
        }
    }
}
