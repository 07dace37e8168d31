/*
 * View contract for the rating flow: a two-button alert with one action per button, closing, or
 * closing with a message.
 */
using System;
namespace draviTo
{
    public interface IReviewManagerObservor
    {
        void ShowAlert(
            string title, string cancelButtonTitle, Action cancelAction, string RateTitle, Action rateAction);
        void Close();
        void CloseWithMessage(string title, string message);

    }
}
