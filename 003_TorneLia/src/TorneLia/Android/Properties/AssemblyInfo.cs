// Names the app's generated Resource class, whose UpdateIdValues() the runtime calls once to give
// the libraries' Resource fields the app's ids.
[assembly: global::Android.Runtime.ResourceDesigner("TorneLia.Android.Resource", IsApplication = true)]
