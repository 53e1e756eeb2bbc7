/*
 * Lists one device manufacturer, HUAWEI, set explicitly to the value zero.
 */
namespace Evvotix.Constant
{
    public enum DeviceManufacturerEnum
    {
        HUAWEI=0
    }
}
