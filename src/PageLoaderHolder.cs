namespace App { internal sealed class PageLoaderHolder { internal static PathAvailabilityWatcher Loader; } }
