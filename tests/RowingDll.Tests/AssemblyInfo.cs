// The engine stand-in keeps static state (PlayerPrefs, the frame, loaded tables): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
