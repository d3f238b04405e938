using Android.App;
using Shared.Android.Infrastructure;

namespace Shared.Android
{
    [Application(Label = "@string/app_name")]
    public class MainApplication : Application
    {
        public override void OnCreate()
        {
            base.OnCreate();
            Startup.Run(this);
        }
    }
}
