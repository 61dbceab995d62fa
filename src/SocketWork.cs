/*
 * Keeps one TCP connection, opened by ConnectServer, which also starts a background thread reading
 * framed replies from that connection. The reader thread and the main thread share only the
 * received queue. The thread turns each header and body into a MessageStruct and enqueues it, and
 * Update dequeues and dispatches them. Send writes a packet with the same five-int header from the
 * main thread.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using SocketClass;
using UnityEngine;

/// <summary>
/// The game server connection. A packet is a ServerPackHead (five little-endian ints, the first
/// the body's length) and a UTF-8 body; replies are read on a thread of their own and handed to
/// Response on the main thread, in Update.
/// </summary>
public class SocketWork : MonoBehaviour
{
    private static SocketWork instance;
    private TcpClient client;
    private NetworkStream stream;
    private string address;
    private readonly ConcurrentQueue<MessageStruct> received = new ConcurrentQueue<MessageStruct>();

    public static SocketWork socketWork
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("SocketWork").AddComponent<SocketWork>();
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }

    public static SocketWork PySocket
    {
        get { return socketWork; }
    }

    /// <summary>
    /// Connects to "host:port".
    /// </summary>
    public void ConnectServer(string serverAddress)
    {
        address = serverAddress;
        // The old connection is closed first, so its reader thread's next read fails and that
        // thread ends.
        CloseSocket(DisType.Disconnect);
        string[] parts = serverAddress.Split(':');
        // A missing or non-numeric port, or a refused connection, throws inside this try and is
        // only logged. Connect blocks the caller until it succeeds or fails.
        try
        {
            client = new TcpClient();
            client.Connect(parts[0], int.Parse(parts[1]));
            stream = client.GetStream();
            // The thread is given this client object, so it keeps reading its own connection even
            // after the field points to a newer one.
            new Thread(Receive) { IsBackground = true }.Start(client);
            debug.Log("socket connected " + serverAddress);
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID3007, 1f);
            GlobalPanel.This.socketConnectCB();
        }
        catch (Exception e)
        {
            debug.LogError("socket connect failed " + serverAddress + " " + e.Message);
        }
    }

    /// <summary>
    /// Connects again to the last server address.
    /// </summary>
    public void SocketConnect()
    {
        if (address == null)
        {
            debug.LogError("socket has no server address");
            return;
        }
        ConnectServer(address);
    }

    public bool IsConnect()
    {
        return client != null && client.Connected;
    }

    public void CloseSocket(DisType type)
    {
        if (client != null)
        {
            client.Close();
            client = null;
            stream = null;
        }
    }

    public void Send(int mainId, byte[] body)
    {
        if (!IsConnect())
        {
            debug.LogError("socket not connected, message " + mainId + " not sent");
            return;
        }
        MemoryStream packet = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(packet);
        // For a 5-byte body and mainId 113, the packet is 5, 113, 0, 0, the current Unix seconds,
        // then the 5 body bytes: 25 bytes in all.
        writer.Write(body.Length);
        writer.Write(mainId);
        writer.Write(0);
        writer.Write(0);
        writer.Write((int)DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        writer.Write(body);
        try
        {
            stream.Write(packet.ToArray(), 0, (int)packet.Length);
        }
        catch (Exception e)
        {
            debug.LogError("socket send failed " + e.Message);
            client.Close();
        }
    }

    private void Receive(object state)
    {
        TcpClient tcp = (TcpClient)state;
        try
        {
            BinaryReader reader = new BinaryReader(tcp.GetStream());
            while (true)
            {
                int length = reader.ReadInt32();
                MessageStruct msg = new MessageStruct();
                msg.MainID = reader.ReadInt32();
                msg.AssistantID = reader.ReadInt32();
                // The last two header ints are read and dropped, so the next read starts at the
                // body.
                reader.ReadInt32();
                reader.ReadInt32();
                // If the stream ends early this returns fewer bytes, and the next ReadInt32 then
                // throws.
                msg.Data = reader.ReadBytes(length);
                received.Enqueue(msg);
            }
        }
        catch (Exception)
        {
            // Any read failure ends the loop, and nothing is queued for it.
            tcp.Close();
        }
    }

    void Update()
    {
        MessageStruct msg;
        // Drains every reply queued since the last frame, in arrival order.
        while (received.TryDequeue(out msg))
        {
            Response.OnExtensionResponse(msg);
        }
    }
}
