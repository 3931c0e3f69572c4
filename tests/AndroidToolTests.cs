/*
 * Checks the rewarded-video round trip: a callback given to CallAdEvent runs only when a frame
 * delivers the Android side's report, and after RemoveEvent the report throws, whether a frame or
 * a direct SendMessage to AndroidObj delivers it.
 */
using System;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AndroidToolTests
{
    [Fact]
    public void VideoCallbackRunsOnceTheAndroidSideReportsIt()
    {
        Engine.Reset();
        var watched = 0;
        AndroidTool.single.CallAdEvent(AndroidToolEnum.LockGun, () => watched++);
        Assert.Equal(0, watched);
        Engine.Frame();
        Assert.Equal(1, watched);
    }

    [Fact]
    public void ReportForATypeWithNoCallbackThrows()
    {
        Engine.Reset();
        AndroidTool.AdCallBack callBack = () => { };
        AndroidTool.single.CallAdEvent(AndroidToolEnum.LockGun, callBack);
        AndroidTool.single.RemoveEvent(AndroidToolEnum.LockGun, callBack);
        Assert.Throws<Exception>(() => Engine.Frame());
        Assert.Throws<Exception>(() => GameObject.Find("AndroidObj").SendMessage("AdSuccessCallBack", "1"));
    }
}
