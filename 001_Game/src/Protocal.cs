/*
 * Event codes for connecting, exception drops and normal disconnects.
 */
using System;

public class Protocal
{
    public const int Connect = 101;  //连接服务器
    public const int Exception = 102;  //异常掉线
    public const int Disconnect = 103;  //正常断线
}
