/*
 * Mirrors eight clothing colours of the EduBotCloth component on the same GameObject across the
 * network through Netcode NetworkVariables. The server seeds every variable from the component at
 * spawn and then, each FixedUpdate, copies any colour that differs from its variable. Clients
 * subscribe to each variable's change event at spawn, copy the current values into the local
 * component, and afterwards each callback writes the new colour into that component. Awake must
 * have cached the component before OnNetworkSpawn, because both paths read or write it.
 */
using Unity.Netcode;
using UnityEngine;

/// <summary>
/// Синхронизация одежды для EduBot.
/// </summary>
public class EduBotNetworkCloth : NetworkBehaviour
{
    /// <summary>
    /// Fetched once in Awake; every method below dereferences it, so the GameObject must carry an
    /// EduBotCloth.
    /// </summary>
    private Evvavo.Types.EduBot.EduBotCloth _cloth;

    /// <summary>
    /// In this class only the server assigns these variables; clients only read them and react to
    /// their changes.
    /// </summary>
    public NetworkVariable<Color> TopElementColor = new NetworkVariable<Color>();
    public NetworkVariable<Color> TopElementDetailColor1 = new NetworkVariable<Color>();
    public NetworkVariable<Color> TopElementDetailColor2 = new NetworkVariable<Color>();
    public NetworkVariable<Color> BottomElementColor = new NetworkVariable<Color>();
    public NetworkVariable<Color> BottomElementDetailColor1 = new NetworkVariable<Color>();
    public NetworkVariable<Color> BottomElementDetailColor2 = new NetworkVariable<Color>();
    public NetworkVariable<Color> ShoesColor = new NetworkVariable<Color>();
    public NetworkVariable<Color> ShoesDetailColor = new NetworkVariable<Color>();

    private void Awake()
    {
        _cloth = GetComponent<Evvavo.Types.EduBot.EduBotCloth>();
    }

    public override void OnNetworkSpawn()
    {
        // A host also passes this check, so it treats its own component as the source and never
        // subscribes to the callbacks below.
        if (IsServer)
        {
            TopElementColor.Value = _cloth.TopElementColor;
            TopElementDetailColor1.Value = _cloth.TopElementDetailColor1;
            TopElementDetailColor2.Value = _cloth.TopElementDetailColor2;
            BottomElementColor.Value = _cloth.BottomElementColor;
            BottomElementDetailColor1.Value = _cloth.BottomElementDetailColor1;
            BottomElementDetailColor2.Value = _cloth.BottomElementDetailColor2;
            ShoesColor.Value = _cloth.ShoesColor;
            ShoesDetailColor.Value = _cloth.ShoesDetailColor;
        }
        else
        {
            // Subscribing first and then copying the current values covers both the state already
            // received at spawn and every later change.
            TopElementColor.OnValueChanged += OnTopElementColorChanged;
            TopElementDetailColor1.OnValueChanged += OnTopElementDetailColor1Changed;
            TopElementDetailColor2.OnValueChanged += OnTopElementDetailColor2Changed;
            BottomElementColor.OnValueChanged += OnBottomElementColorChanged;
            BottomElementDetailColor1.OnValueChanged += OnBottomElementDetailColor1Changed;
            BottomElementDetailColor2.OnValueChanged += OnBottomElementDetailColor2Changed;
            ShoesColor.OnValueChanged += OnShoesColorChanged;
            ShoesDetailColor.OnValueChanged += OnShoesDetailColorChanged;

            // The change events do not run for values that arrive with the spawn, so the initial
            // colours are written into the component here directly.
            _cloth.TopElementColor = TopElementColor.Value;
            _cloth.TopElementDetailColor1 = TopElementDetailColor1.Value;
            _cloth.TopElementDetailColor2 = TopElementDetailColor2.Value;
            _cloth.BottomElementColor = BottomElementColor.Value;
            _cloth.BottomElementDetailColor1 = BottomElementDetailColor1.Value;
            _cloth.BottomElementDetailColor2 = BottomElementDetailColor2.Value;
            _cloth.ShoesColor = ShoesColor.Value;
            _cloth.ShoesDetailColor = ShoesDetailColor.Value;
        }
    }

    /// <summary>
    /// Each handler ignores previousValue and overwrites one component colour; for example, a
    /// server change of ShoesColor from red to blue ends in OnShoesColorChanged writing blue.
    /// </summary>
    private void OnTopElementColorChanged(Color previousValue, Color newValue)
    {
        _cloth.TopElementColor = newValue;
    }

    private void OnTopElementDetailColor1Changed(Color previousValue, Color newValue)
    {
        _cloth.TopElementDetailColor1 = newValue;
    }

    private void OnTopElementDetailColor2Changed(Color previousValue, Color newValue)
    {
        _cloth.TopElementDetailColor2 = newValue;
    }

    private void OnBottomElementColorChanged(Color previousValue, Color newValue)
    {
        _cloth.BottomElementColor = newValue;
    }

    private void OnBottomElementDetailColor1Changed(Color previousValue, Color newValue)
    {
        _cloth.BottomElementDetailColor1 = newValue;
    }

    private void OnBottomElementDetailColor2Changed(Color previousValue, Color newValue)
    {
        _cloth.BottomElementDetailColor2 = newValue;
    }

    private void OnShoesColorChanged(Color previousValue, Color newValue)
    {
        _cloth.ShoesColor = newValue;
    }

    private void OnShoesDetailColorChanged(Color previousValue, Color newValue)
    {
        _cloth.ShoesDetailColor = newValue;
    }

    /// <summary>
    /// Server-side polling: a colour edited on the server's component reaches the variable within
    /// one fixed step, and then reaches clients through the callbacks above.
    /// </summary>
    private void FixedUpdate()
    {
        if (!IsServer) return;

        ChangeColorIfNotEqual(TopElementColor, _cloth.TopElementColor);
        ChangeColorIfNotEqual(TopElementDetailColor1, _cloth.TopElementDetailColor1);
        ChangeColorIfNotEqual(TopElementDetailColor2, _cloth.TopElementDetailColor2);

        ChangeColorIfNotEqual(BottomElementColor, _cloth.BottomElementColor);
        ChangeColorIfNotEqual(BottomElementDetailColor1, _cloth.BottomElementDetailColor1);
        ChangeColorIfNotEqual(BottomElementDetailColor2, _cloth.BottomElementDetailColor2);
        
        ChangeColorIfNotEqual(ShoesColor, _cloth.ShoesColor);
        ChangeColorIfNotEqual(ShoesDetailColor, _cloth.ShoesDetailColor);
    }

    public override void OnDestroy()
    {
        // On the server nothing was subscribed, and removing a handler that was never added leaves
        // the event unchanged, so this block is correct on both sides.
        base.OnDestroy();
        TopElementColor.OnValueChanged -= OnTopElementColorChanged;
        TopElementDetailColor1.OnValueChanged -= OnTopElementDetailColor1Changed;
        TopElementDetailColor2.OnValueChanged -= OnTopElementDetailColor2Changed;
        BottomElementColor.OnValueChanged -= OnBottomElementColorChanged;
        BottomElementDetailColor1.OnValueChanged -= OnBottomElementDetailColor1Changed;
        BottomElementDetailColor2.OnValueChanged -= OnBottomElementDetailColor2Changed;
        ShoesColor.OnValueChanged -= OnShoesColorChanged;
        ShoesDetailColor.OnValueChanged -= OnShoesDetailColorChanged;
    }

    /// <summary>
    /// Assigns only when the colours differ, so an unchanged colour is not written again on every
    /// fixed step.
    /// </summary>
    private void ChangeColorIfNotEqual(NetworkVariable<Color> networkVariable, Color color)
    {
        if (networkVariable.Value != color)
        {
            networkVariable.Value = color;
        }
    }
}
