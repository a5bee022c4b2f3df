/// <summary>
/// 权限类型
/// </summary>
namespace FensaBex.Common
{
     /// <summary>
     /// Explicit values keep each permission's number fixed if members are reordered.
     /// </summary>
     public enum PermissionType
    {
        //动态权限
        Camera=0,//照相机权限
        Gallery=1,//读取内存卡权限
        Location=2,//位置权限
        Bluetooth=3,//蓝牙权限        
        Storage=4,    //读取内存卡权限
    }
}
