/*
 * Constants for adding the GameCircle overlay, authorization and package-receiver entries to an
 * Android manifest. StartString and EndString are XML comment markers indented like the entries,
 * so a block can be placed between them and found again. ManifestString holds the activity and
 * receiver elements; the {0} slot in the authorization activity's data host is meant to be filled
 * in through string formatting. ApiKeyFileName is a bare file name with no directory.
 */
using UnityEngine;

public static class GameCenterAmazon
{
	public const string StartString = "    <!-- GameCenterAmazon Start -->";
	public const string EndString = "    <!-- GameCenterAmazon End -->";
	public const string ManifestString = "    <activity android:name=\"com.amazon.ags.html5.overlay.GameCircleUserInterface\" android:theme=\"@style/GCOverlay\">\n    </activity>\n    <activity android:name=\"com.amazon.identity.auth.device.authorization.AuthorizationActivity\" android:theme=\"@android:style/Theme.NoDisplay\" android:allowTaskReparenting=\"true\" android:launchMode=\"singleTask\">\n      <intent-filter>\n        <action android:name=\"android.intent.action.VIEW\" />\n        <category android:name=\"android.intent.category.DEFAULT\" />\n        <category android:name=\"android.intent.category.BROWSABLE\" />\n        <data android:host=\"{0}\" android:scheme=\"amzn\" />\n      </intent-filter>\n    </activity>\n    <activity android:name=\"com.amazon.ags.html5.overlay.GameCircleAlertUserInterface\" android:theme=\"@style/GCAlert\">\n    </activity>\n    <receiver android:name=\"com.amazon.identity.auth.device.authorization.PackageIntentReceiver\" android:enabled=\"true\">\n      <intent-filter>\n        <action android:name=\"android.intent.action.PACKAGE_INSTALL\" />\n        <action android:name=\"android.intent.action.PACKAGE_ADDED\" />\n        <data android:scheme=\"package\" />\n      </intent-filter>\n    </receiver>";
	public const string ApiKeyFileName = "api_key.txt";
}
