using System.Collections.Generic;
using Prism.Navigation;
using Evvotix.Models;

namespace Evvotix.ViewModels.Design.ChainOfResponsibilty
{
    /// <summary>
    /// Link in a chain of responsibility. A handler ends the chain by returning true from doHandle,
    /// otherwise the next handler runs with the same pages list and parameters.
    /// </summary>
    public abstract class Handler
    {
        private List<string> _pages;
        private NavigationParameters _prams;
        public string NavigationPage { get; set; }
        
        private Handler next;

        /**
         * Constructor initializes with handler to use if needed.
         */
        public Handler(Handler next)
        {
            this.next = next;
        }

        /**
         * This method handles the chain of responsiblity.
         * Passes the predicate and the context to the <code>doHandle</code> method and checks if this handler is done handling.
         * If the handler is finished, it stops and does not pass to the next predicate, else it calls <code>handle</code> again on the next handler.
         */
        public void handle(User model, List<string> pages, NavigationParameters prams)
        {
            _pages = pages;
            _prams = prams;

            // Stops the handler from passing the message to the next handler.
            if (doHandle(model, _pages, _prams)) return;
            // The last handler has a null next, so the chain ends here.
            if (next != null)
            {
                next.handle(model, _pages, _prams);
            }

        }
        /**
         * This abstract method is what handling logic is done in.
         * The handling logic for each handler can be written to be specific to the predicate applied.
         * It is a boolean method that if it returns true, it should not continue handling
         * else if it returns false, it should pass the predicate to the next in the chain.
         * Can send the predicate input (which may be changed through this handle) and the context through the chain.
         */
        public abstract bool doHandle(User model, List<string> pages, NavigationParameters prams);

        /// <summary>
        /// Reports the next handler's NavigationPage when that is set, otherwise this handler's
        /// own.
        /// </summary>
        public string GetPageName()
        {
            if (next != null && next.NavigationPage != null)
            {
                return next.NavigationPage;    
            }

            return NavigationPage;
        }

        public string GetCurrentPage()
        {
            return NavigationPage;
        }

    }
}
