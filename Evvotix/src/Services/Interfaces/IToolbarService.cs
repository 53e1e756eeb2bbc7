/*
 * Exposes one settable page title; because it has no access modifier, the interface is internal to
 * its assembly.
 */
namespace Evvotix.Services.Interfaces
{
    interface IToolbarService
    {
        string PageTitleSetting { get; set; }
    }
}
