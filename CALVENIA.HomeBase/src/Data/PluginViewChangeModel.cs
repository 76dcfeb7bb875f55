/*
 * Holds a plugin client and a plugin view together as one read-only pair, both set in the
 * constructor.
 */
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Data;

public class PluginViewChangeModel
{
    public IPluginClient Client { get; }
    public IPluginView View { get; }

    public PluginViewChangeModel(IPluginClient client, IPluginView view)
    {
        Client = client;
        View = view;
    }
}
