// Stand-in for NGUI's EventDelegate, which can't be had here: a bare class, as the scripts only keep a list of it.
public class EventDelegate { }
