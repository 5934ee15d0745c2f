/*
 * Converts eleven data types to and from the protobuf wire format through hand-written Write and
 * Read overloads plugged into protobuf-net's TypeModel. The library asks GetKeyImpl for a type's
 * key, then calls Serialize or Deserialize with that key, and their switches pick the matching
 * static overload. Nested messages (stats, tournaments, teams, history entries, dictionary
 * entries) are handled by calling Write or Read recursively between StartSubItem and EndSubItem,
 * so the call nesting follows the message nesting. The only shared state is the read-only
 * knownTypes table, whose order fixes every key the two switches depend on.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// The class holds no per-call state: every overload is static and the only field is the read-only
/// type table. The three overrides at the end are the entry points, and the private overloads reach
/// one another only by direct calls for nested members.
/// </summary>
public sealed class ProtoSerializer : TypeModel 
{
    /// <summary>
    /// A type's index in this array is its key in Serialize and Deserialize: RateHelper is 0,
    /// GameStat 1, and so on up to KeyValuePair&lt;int,int&gt; at 10. A new type must be appended
    /// here, and the same case number must be added to both switches. Inserting or reordering
    /// entries shifts every later key and sends values to the wrong overload.
    /// </summary>
    private static readonly Type[] knownTypes = new Type[]{typeof(RateHelper),typeof(GameStat),typeof(Price),typeof(StrikerData),typeof(Tournament),typeof(KnockoutHistory),typeof(TeamStat),typeof(TournamentTeam),typeof(MatchHistory),typeof(PriceType),typeof(KeyValuePair<int,int>)};
    /// <summary>
    /// Writes each field, header first, only when it differs from its default (null string, zero
    /// count), so a RateHelper with default values produces an empty message. The exact-type check
    /// rejects subclasses, because this writer knows only RateHelper's own two fields and would
    /// silently drop any others.
    /// </summary>
    private static void Write(RateHelper value, ProtoWriter writer){
        if(value.GetType() != typeof(RateHelper))
            TypeModel.ThrowUnexpectedSubtype(typeof(RateHelper),value.GetType());
        {
            string ratedVersion = value.RatedVersion;
            if(ratedVersion != null)
            {
                // Strings use the length-delimited wire type, which is why field 1 is declared as
                // WireType.String.
                ProtoWriter.WriteFieldHeader(1,WireType.String,writer);
                ProtoWriter.WriteString(ratedVersion,writer);
            }
        }
        {
            int currentEventCount = value.CurrentEventCount;
            if(currentEventCount != 0)
            {
                ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
                ProtoWriter.WriteInt32(currentEventCount,writer);
            }
        }
    }
    /// <summary>
    /// ReadFieldHeader moves to the next field and returns its number, and 0 ends the loop at the
    /// end of the current message or sub-message. When the caller passes an existing RateHelper,
    /// fields are written onto it. Otherwise the instance is created on the first field, or after
    /// the loop if there were none, so the method never returns null. If a field number appears
    /// twice, the later occurrence assigns again and wins.
    /// </summary>
    private static RateHelper Read(RateHelper value, ProtoReader reader){
        int field;
        while((field = reader.ReadFieldHeader()) > 0){
            if(field == 1)
            {
                if(value == null)
                {
                    value = new RateHelper();
                    // Each new instance is passed to NoteObject right after construction and
                    // before any field is assigned. Every create branch in this file repeats this
                    // construct-then-note order.
                    ProtoReader.NoteObject(value,reader);
                }
                string ratedVersion = reader.ReadString();
                if(ratedVersion != null)value.RatedVersion = ratedVersion;
            }else if(field == 2)
            {
                if(value == null)
                {
                    value = new RateHelper();
                    ProtoReader.NoteObject(value,reader);
                }
                value.CurrentEventCount = reader.ReadInt32();
            }else
            {
                // Field numbers with no mapping land here and are skipped, so input carrying extra
                // fields still reads. The instance is still created, so a message containing only
                // unknown fields yields an empty object rather than null.
                if(value == null)
                {
                    value = new RateHelper();
                    ProtoReader.NoteObject(value,reader);
                }
                reader.SkipField();
            }
        }
        // This branch is reached when the message had no fields at all, which is exactly what the
        // writer emits for an all-default object, and the caller passed no instance.
        if(value == null)
        {
            value = new RateHelper();
            ProtoReader.NoteObject(value,reader);
        }
        return value;
    }
    /// <summary>
    /// GameStat uses field numbers 1, 2, 3 and 6. Numbers 4 and 5 have no mapping in this writer or
    /// its reader, so input carrying them falls to the reader's skip branch.
    /// </summary>
    private static void Write(GameStat value, ProtoWriter writer){
        if(value.GetType() != typeof(GameStat))
            TypeModel.ThrowUnexpectedSubtype(typeof(GameStat),value.GetType());
        {
            int playerGoals = value.PlayerGoals;
            if(playerGoals != 0)
            {
                ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
                ProtoWriter.WriteInt32(playerGoals,writer);
            }
        }
        {
            int enemyGoals = value.EnemyGoals;
            if(enemyGoals != 0)
            {
                ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
                ProtoWriter.WriteInt32(enemyGoals,writer);
            }
        }
        {
            int points = value.Points;
            if(points != 0)
            {
                ProtoWriter.WriteFieldHeader(3,WireType.Variant,writer);
                ProtoWriter.WriteInt32(points,writer);
            }
        }
        {
            // The float is compared with 0. Negative zero equals 0 and is omitted, while NaN is
            // unequal to 0 and so is written.
            float duration = value.Duration;
            if(duration != 0)
            {
                // Floats use the Fixed32 wire type, always four bytes on the wire, unlike the
                // variable-length integers above it.
                ProtoWriter.WriteFieldHeader(6,WireType.Fixed32,writer);
                ProtoWriter.WriteSingle(duration,writer);
            }
        }
    }
    /// <summary>
    /// Uses the same create-on-first-field loop as the RateHelper reader. A field absent from the
    /// input keeps whatever value the passed instance or the GameStat constructor gave it, since
    /// the writer omits zeros.
    /// </summary>
    private static GameStat Read(GameStat value, ProtoReader reader){
        int field;
        while((field = reader.ReadFieldHeader()) > 0){
            if(field == 1)
            {
                if(value == null)
                {
                    value = new GameStat();
                    ProtoReader.NoteObject(value,reader);
                }
                value.PlayerGoals = reader.ReadInt32();
            }else if(field == 2)
            {
                if(value == null)
                {
                    value = new GameStat();
                    ProtoReader.NoteObject(value,reader);
                }
                value.EnemyGoals = reader.ReadInt32();
            }else if(field == 3)
            {
                if(value == null)
                {
                    value = new GameStat();
                    ProtoReader.NoteObject(value,reader);
                }
                value.Points = reader.ReadInt32();
            }else if(field == 6)
            {
                if(value == null)
                {
                    value = new GameStat();
                    ProtoReader.NoteObject(value,reader);
                }
                // ReadSingle matches the Fixed32 encoding used for field 6. Reading this field as
                // Int32 would misread its four bytes.
                value.Duration = reader.ReadSingle();
            }else
            {
                if(value == null)
                {
                    value = new GameStat();
                    ProtoReader.NoteObject(value,reader);
                }
                reader.SkipField();
            }
        }
        if(value == null)
        {
            value = new GameStat();
            ProtoReader.NoteObject(value,reader);
        }
        return value;
    }
    /// <summary>
    /// A Price with PriceType Token writes no type field because Token maps to 0. The reader
    /// then relies on its default(PriceType) starting value to recover it.
    /// </summary>
    private static void Write(Price value, ProtoWriter writer){
        // Price is written as field 1 (the type as its wire integer), field 2 (the amount) and
        // field 3 (the string id), each omitted when it holds its default.
        if(value.GetType() != typeof(Price))
            TypeModel.ThrowUnexpectedSubtype(typeof(Price),value.GetType());
        {
            PriceType priceType = value.PriceType;
            // This outer test and the Token branch below mean the inner branch for 0 is never
            // taken from here. It is kept so the wire mapping stays written out in one place.
            if(priceType != PriceType.Token)
            {
                ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
                // The enum is mapped to the wire integers 0 to 3 by explicit comparisons rather
                // than by a cast, so the numbers on the wire stay fixed by these branches alone.
                // Any other value, such as an undefined cast integer, reaches ThrowEnumException.
                PriceType current = priceType;
                if(current == PriceType.Token){
                    ProtoWriter.WriteInt32(0,writer);
                }else if(current == PriceType.Coin){
                    ProtoWriter.WriteInt32(1,writer);
                }else if(current == PriceType.RealMoney){
                    ProtoWriter.WriteInt32(2,writer);
                }else if(current == PriceType.VideoAD){
                    ProtoWriter.WriteInt32(3,writer);
                }else ProtoWriter.ThrowEnumException(writer,current);
            }
        }
        {
            int amount = value.Amount;
            // An amount of 0 is omitted, so a Price with a zero amount reads back with whatever
            // Amount the Price constructor sets.
            if(amount != 0)
            {
                ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
                ProtoWriter.WriteInt32(amount,writer);
            }
        }
        {
            string realPriceID = value.RealPriceID;
            if(realPriceID != null)
            {
                ProtoWriter.WriteFieldHeader(3,WireType.String,writer);
                ProtoWriter.WriteString(realPriceID,writer);
            }
        }
    }
    private static Price Read(Price value, ProtoReader reader){
        // typeBuf lives outside the loop and is overwritten on each field 1. If the field appears
        // twice, the second mapped value is the one assigned.
        PriceType typeBuf = default(PriceType);
        int field;
        while((field = reader.ReadFieldHeader()) > 0){
            if(field == 1)
            {
                if(value == null)
                {
                    value = new Price();
                    ProtoReader.NoteObject(value,reader);
                }
                // The wire integer is mapped back through the same table as the writer. For
                // example, raw 2 sets RealMoney, while raw 7 matches no branch and goes to
                // ThrowEnumException before the property is touched.
                int rawType = reader.ReadInt32();{
                    if(rawType == 0){
                        typeBuf = PriceType.Token;
                    }else if(rawType == 1){
                        typeBuf = PriceType.Coin;
                    }else if(rawType == 2){
                        typeBuf = PriceType.RealMoney;
                    }else if(rawType == 3){
                        typeBuf = PriceType.VideoAD;
                    }else reader.ThrowEnumException(typeof (PriceType),rawType);
                }
                // The property is assigned only when field 1 is present in the input.
                value.PriceType = typeBuf;
            }else if(field == 2)
            {
                if(value == null)
                {
                    value = new Price();
                    ProtoReader.NoteObject(value,reader);
                }
                value.Amount = reader.ReadInt32();
            }else if(field == 3)
            {
                if(value == null)
                {
                    value = new Price();
                    ProtoReader.NoteObject(value,reader);
                }
                string realPriceID = reader.ReadString();
                if(realPriceID != null)value.RealPriceID = realPriceID;
            }else
            {
                if(value == null)
                {
                    value = new Price();
                    ProtoReader.NoteObject(value,reader);
                }
                reader.SkipField();
            }
        }
        if(value == null)
        {
            value = new Price();
            ProtoReader.NoteObject(value,reader);
        }
        return value;
    }
    /// <summary>
    /// StrikerData carries scalar settings in fields 1 to 6 and 9 to 12, repeated sub-messages for
    /// stats (8) and team stats (16), and two single Tournament sub-messages (13, 15). It also
    /// carries a repeated string set (18) and an int-to-int map (19). Fields 7 and 14 have no
    /// mapping. Each collection element gets its own header, so an empty collection and a null one
    /// produce identical output.
    /// </summary>
    private static void Write(StrikerData value, ProtoWriter writer){
        if(value.GetType() != typeof(StrikerData))
            TypeModel.ThrowUnexpectedSubtype(typeof(StrikerData),value.GetType());
        {
            int ballIndex = value.BallIndex;
            if(ballIndex != 0)
            {
                ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
                ProtoWriter.WriteInt32(ballIndex,writer);
            }
        }
        {
            int playerTeamIndex = value.PlayerTeamIndex;
            if(playerTeamIndex != 0)
            {
                ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
                ProtoWriter.WriteInt32(playerTeamIndex,writer);
            }
        }
        {
            int enemyTeamIndex = value.EnemyTeamIndex;
            if(enemyTeamIndex != 0)
            {
                ProtoWriter.WriteFieldHeader(3,WireType.Variant,writer);
                ProtoWriter.WriteInt32(enemyTeamIndex,writer);
            }
        }
        {
            bool soundEnabled = value.SoundEnabled;
            // Booleans are written as a varint only when true; false is the default and is left
            // off the wire.
            if(soundEnabled != false)
            {
                ProtoWriter.WriteFieldHeader(4,WireType.Variant,writer);
                ProtoWriter.WriteBoolean(soundEnabled,writer);
            }
        }
        {
            bool musicEnabled = value.MusicEnabled;
            if(musicEnabled != false)
            {
                ProtoWriter.WriteFieldHeader(5,WireType.Variant,writer);
                ProtoWriter.WriteBoolean(musicEnabled,writer);
            }
        }
        {
            int serializedCoins = value.SerializedCoins;
            if(serializedCoins != 0)
            {
                ProtoWriter.WriteFieldHeader(6,WireType.Variant,writer);
                ProtoWriter.WriteInt32(serializedCoins,writer);
            }
        }
        {
            List<GameStat> stats = value.Stats;
            if(stats != null)
            {
                // Each list element becomes its own field 8 entry: a header, then StartSubItem,
                // the nested GameStat fields, then EndSubItem with the token that call returned.
                // The pairs nest strictly, and each EndSubItem completes the entry opened by the
                // StartSubItem whose token it receives. A GameStat with all-zero fields still
                // writes an empty entry, so the element count survives.
                List<GameStat>.Enumerator enumerator = stats.GetEnumerator();
                while(enumerator.MoveNext())
                {
                    ProtoWriter.WriteFieldHeader(8,WireType.String,writer);
                    var enumeratorItem = enumerator.Current;
                    var token = ProtoWriter.StartSubItem(enumeratorItem,writer);
                    Write(enumeratorItem,writer);
                    ProtoWriter.EndSubItem(token,writer);
                }
            }
        }
        {
            float followSpeed = value.FollowSpeed;
            if(followSpeed != 0)
            {
                ProtoWriter.WriteFieldHeader(9,WireType.Fixed32,writer);
                // FollowSpeed is a float under field 9 and uses Fixed32 like GameStat's Duration.
                // Negative zero is omitted and NaN is written.
                ProtoWriter.WriteSingle(followSpeed,writer);
            }
        }
        {
            int reactionSkillLevel = value.ReactionSkillLevel;
            if(reactionSkillLevel != 0)
            {
                ProtoWriter.WriteFieldHeader(10,WireType.Variant,writer);
                ProtoWriter.WriteInt32(reactionSkillLevel,writer);
            }
        }
        {
            int goalKeeperSkillLevel = value.GoalKeeperSkillLevel;
            if(goalKeeperSkillLevel != 0)
            {
                ProtoWriter.WriteFieldHeader(11,WireType.Variant,writer);
                ProtoWriter.WriteInt32(goalKeeperSkillLevel,writer);
            }
        }
        {
            int objectSpawnSkillLevel = value.ObjectSpawnSkillLevel;
            if(objectSpawnSkillLevel != 0)
            {
                ProtoWriter.WriteFieldHeader(12,WireType.Variant,writer);
                ProtoWriter.WriteInt32(objectSpawnSkillLevel,writer);
            }
        }
        {
            Tournament tournament = value.Tournament;
            if(tournament != null)
            {
                // Tournament and QuickTournament share the Tournament writer but go under
                // different field numbers, 13 and 15, which is all the reader uses to tell them
                // apart.
                ProtoWriter.WriteFieldHeader(13,WireType.String,writer);
                var token0 = ProtoWriter.StartSubItem(tournament,writer);
                Write(tournament,writer);
                ProtoWriter.EndSubItem(token0,writer);
            }
        }
        {
            Tournament quickTournament = value.QuickTournament;
            if(quickTournament != null)
            {
                ProtoWriter.WriteFieldHeader(15,WireType.String,writer);
                var token1 = ProtoWriter.StartSubItem(quickTournament,writer);
                Write(quickTournament,writer);
                ProtoWriter.EndSubItem(token1,writer);
            }
        }
        {
            List<TeamStat> teamStats = value.teamStats;
            if(teamStats != null)
            {
                List<TeamStat>.Enumerator enumerator0 = teamStats.GetEnumerator();
                while(enumerator0.MoveNext())
                {
                    // TeamStat elements follow the same one-entry-per-element layout as the stats
                    // list, under field 16.
                    ProtoWriter.WriteFieldHeader(16,WireType.String,writer);
                    var enumerator0Item = enumerator0.Current;
                    var token2 = ProtoWriter.StartSubItem(enumerator0Item,writer);
                    Write(enumerator0Item,writer);
                    ProtoWriter.EndSubItem(token2,writer);
                }
            }
        }
        {
            bool adFree = value.AdFree;
            if(adFree != false)
            {
                ProtoWriter.WriteFieldHeader(17,WireType.Variant,writer);
                ProtoWriter.WriteBoolean(adFree,writer);
            }
        }
        {
            System.Collections.Generic.HashSet<string> completedAchievements = value.CompletedAchievements;
            if(completedAchievements != null)
            {
                // HashSet enumeration order is not defined, so the field 18 entries come out in
                // whatever order the set yields them. The reader rebuilds a set, so order does not
                // affect the result.
                System.Collections.Generic.HashSet<string>.Enumerator enumerator1 = completedAchievements.GetEnumerator();
                while(enumerator1.MoveNext())
                {
                    string enumerator1Item = enumerator1.Current;
                    ProtoWriter.WriteFieldHeader(18,WireType.String,writer);
                    ProtoWriter.WriteString(enumerator1Item,writer);
                }
            }
        }
        {
            System.Collections.Generic.Dictionary<int, int> achievementTypeCount = value.AchievementTypeCount;
            if(achievementTypeCount != null)
            {
                // Each dictionary entry is written as its own field 19 sub-message holding the key
                // as field 1 and the value as field 2. StartSubItem is given null here, where the
                // class-typed members pass the instance itself. For example, the map {3: 5}
                // becomes one field 19 entry containing 1 = 3 and 2 = 5.
                System.Collections.Generic.Dictionary<int, int>.Enumerator enumerator2 = achievementTypeCount.GetEnumerator();
                while(enumerator2.MoveNext())
                {
                    ProtoWriter.WriteFieldHeader(19,WireType.String,writer);
                    var enumerator2Item = enumerator2.Current;
                    var token3 = ProtoWriter.StartSubItem(null,writer);
                    Write(enumerator2Item,writer);
                    ProtoWriter.EndSubItem(token3,writer);
                }
            }
        }
    }
    /// <summary>
    /// Reads StrikerData with the usual create-on-first-field loop. Collection fields are merged
    /// into whatever the passed instance already holds rather than replaced, so reading into a
    /// populated object appends.
    /// </summary>
    private static StrikerData Read(StrikerData value, ProtoReader reader){
        int field;
        while((field = reader.ReadFieldHeader()) > 0){
            if(field == 1)
            {
                if(value == null)
                {
                    value = new StrikerData();
                    ProtoReader.NoteObject(value,reader);
                }
                value.BallIndex = reader.ReadInt32();
            }else if(field == 2)
            {
                if(value == null)
                {
                    value = new StrikerData();
                    ProtoReader.NoteObject(value,reader);
                }
                value.PlayerTeamIndex = reader.ReadInt32();
            }else if(field == 3)
            {
                if(value == null)
                {
                    value = new StrikerData();
                    ProtoReader.NoteObject(value,reader);
                }
                value.EnemyTeamIndex = reader.ReadInt32();
            }else if(field == 4)
            {
                if(value == null)
                {
                    value = new StrikerData();
                    ProtoReader.NoteObject(value,reader);
                }
                value.SoundEnabled = reader.ReadBoolean();
            }else if(field == 5)
            {
                if(value == null)
                {
                    value = new StrikerData();
                    ProtoReader.NoteObject(value,reader);
                }
                value.MusicEnabled = reader.ReadBoolean();
            }else if(field == 6)
            {
                if(value == null)
                {
                    value = new StrikerData();
                    ProtoReader.NoteObject(value,reader);
                }
                value.SerializedCoins = reader.ReadInt32();
            }else if(field == 8)
            {
                if(value == null)
                {
                    value = new StrikerData();
                    ProtoReader.NoteObject(value,reader);
                }
                // If Stats already holds a list, items are appended to that same list and the
                // property is not reassigned. Only when it was null is a new list built and
                // assigned. For example, an existing list of 2 plus three incoming entries leaves
                // the same list object holding 5 items.
                List<GameStat> stats = value.Stats;
                List<GameStat> existing = stats;
                if(stats==null){stats = new System.Collections.Generic.List<GameStat>();}
                // The current field number is saved so TryReadFieldHeader can consume each
                // following header with the same number and keep reading items in one pass. A
                // header with any other number ends the do-loop and is left for the outer while. A
                // later, non-adjacent run of field 8 returns here and appends again.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    var token = ProtoReader.StartSubItem(reader);
                    // Passing null makes every element a fresh GameStat. Existing objects in the
                    // list are never reused or overwritten.
                    GameStat item = Read((GameStat) null, reader);
                    ProtoReader.EndSubItem(token,reader);
                    stats.Add(item);
                }while(reader.TryReadFieldHeader(fieldNumber));
                // The comparison is true only when the original list was non-null and was filled
                // in place, which turns existing into null and skips the setter. Otherwise
                // existing holds the newly built list, which is then assigned.
                existing = existing==stats?null:stats;
                if(existing!=null)value.Stats = existing;
            }else if(field == 9)
            {
                if(value == null)
                {
                    value = new StrikerData();
                    ProtoReader.NoteObject(value,reader);
                }
                value.FollowSpeed = reader.ReadSingle();
            }else if(field == 10)
            {
                if(value == null)
                {
                    value = new StrikerData();
                    ProtoReader.NoteObject(value,reader);
                }
                value.ReactionSkillLevel = reader.ReadInt32();
            }else if(field == 11)
            {
                if(value == null)
                {
                    value = new StrikerData();
                    ProtoReader.NoteObject(value,reader);
                }
                value.GoalKeeperSkillLevel = reader.ReadInt32();
            }else if(field == 12)
            {
                if(value == null)
                {
                    value = new StrikerData();
                    ProtoReader.NoteObject(value,reader);
                }
                value.ObjectSpawnSkillLevel = reader.ReadInt32();
            }else if(field == 13)
            {
                if(value == null)
                {
                    value = new StrikerData();
                    ProtoReader.NoteObject(value,reader);
                }
                // The current Tournament is handed to Read, so an existing instance is filled in
                // place rather than replaced. Because Read always returns an object, the property
                // ends up set either way.
                var current = value.Tournament;
                var token0 = ProtoReader.StartSubItem(reader);
                Tournament tournament = Read(current,reader);
                ProtoReader.EndSubItem(token0,reader);
                if(tournament!=null)value.Tournament = tournament;
            }else if(field == 15)
            {
                if(value == null)
                {
                    value = new StrikerData();
                    ProtoReader.NoteObject(value,reader);
                }
                // QuickTournament is read by the same Tournament reader as field 13. Only the
                // field number decides which property receives the result.
                var current = value.QuickTournament;
                var token2 = ProtoReader.StartSubItem(reader);
                Tournament quickTournament = Read(current,reader);
                ProtoReader.EndSubItem(token2,reader);
                if(quickTournament!=null)value.QuickTournament = quickTournament;
            }else if(field == 16)
            {
                if(value == null)
                {
                    value = new StrikerData();
                    ProtoReader.NoteObject(value,reader);
                }
                List<TeamStat> teamStats = value.teamStats;
                List<TeamStat> existing = teamStats;
                // The team stat list follows the same append-in-place and assign-only-if-new rule
                // as Stats.
                if(teamStats==null){teamStats = new System.Collections.Generic.List<TeamStat>();}
                int fieldNumber = reader.FieldNumber;
                do
                {
                    var token = ProtoReader.StartSubItem(reader);
                    TeamStat item = Read((TeamStat) null, reader);
                    ProtoReader.EndSubItem(token,reader);
                    teamStats.Add(item);
                }while(reader.TryReadFieldHeader(fieldNumber));
                existing = existing==teamStats?null:teamStats;
                if(existing!=null)value.teamStats = existing;
            }else if(field == 17)
            {
                if(value == null)
                {
                    value = new StrikerData();
                    ProtoReader.NoteObject(value,reader);
                }
                value.AdFree = reader.ReadBoolean();
            }else if(field == 18)
            {
                if(value == null)
                {
                    value = new StrikerData();
                    ProtoReader.NoteObject(value,reader);
                }
                System.Collections.Generic.HashSet<string> completedAchievements = value.CompletedAchievements;
                System.Collections.Generic.HashSet<string> existing = completedAchievements;
                // HashSet.Add ignores a string already in the set, so duplicate field 18 entries
                // collapse into one.
                if(completedAchievements==null){completedAchievements = new System.Collections.Generic.HashSet<string>();}
                int fieldNumber = reader.FieldNumber;
                do
                {
                    // Strings are not sub-messages, so each is read directly, with no StartSubItem
                    // and EndSubItem pair around it.
                    completedAchievements.Add(reader.ReadString());
                }while(reader.TryReadFieldHeader(fieldNumber));
                existing = existing==completedAchievements?null:completedAchievements;
                if(existing!=null)value.CompletedAchievements = existing;
            }else if(field == 19)
            {
                if(value == null)
                {
                    value = new StrikerData();
                    ProtoReader.NoteObject(value,reader);
                }
                System.Collections.Generic.Dictionary<int, int> achievementTypeCount = value.AchievementTypeCount;
                System.Collections.Generic.Dictionary<int, int> existing = achievementTypeCount;
                if(achievementTypeCount==null){achievementTypeCount = new System.Collections.Generic.Dictionary<int, int>();}
                int fieldNumber = reader.FieldNumber;
                do
                {
                    // Each entry is read starting from a default pair, so a key or value missing
                    // from the entry becomes 0. For example, an entry holding only field 2 with
                    // value 5 yields key 0 with value 5.
                    System.Collections.Generic.KeyValuePair<int, int> emptyEntry = default(System.Collections.Generic.KeyValuePair<int, int>);
                    var token6 = ProtoReader.StartSubItem(reader);
                    // The entry is then added through ICollection.Add. On a Dictionary this throws
                    // when the key is already present, so a repeated key, whether already in the
                    // existing map or repeated in the input, stops the read instead of
                    // overwriting.
                    System.Collections.Generic.KeyValuePair<int, int> entry = Read(emptyEntry,reader);
                    ProtoReader.EndSubItem(token6,reader);
                    ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, int>>)achievementTypeCount).Add(entry);
                }while(reader.TryReadFieldHeader(fieldNumber));
                existing = existing==achievementTypeCount?null:achievementTypeCount;
                if(existing!=null)value.AchievementTypeCount = existing;
            }else
            {
                if(value == null)
                {
                    value = new StrikerData();
                    ProtoReader.NoteObject(value,reader);
                }
                // Fields 7 and 14, and any number above 19, are skipped here.
                reader.SkipField();
            }
        }
        if(value == null)
        {
            value = new StrikerData();
            ProtoReader.NoteObject(value,reader);
        }
        return value;
    }
    /// <summary>
    /// Tournament arrays skip null elements when writing, so an array with a null slot writes fewer
    /// entries than its length and reads back shorter. For example, Teams of [A, null, B] writes
    /// two field 4 entries and reads back as a two-element array.
    /// </summary>
    private static void Write(Tournament value, ProtoWriter writer){
        if(value.GetType() != typeof(Tournament))
            TypeModel.ThrowUnexpectedSubtype(typeof(Tournament),value.GetType());
        {
            bool isClassic = value.IsClassic;
            if(isClassic != false)
            {
                ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
                ProtoWriter.WriteBoolean(isClassic,writer);
            }
        }
        {
            bool isQuickTournament = value.IsQuickTournament;
            if(isQuickTournament != false)
            {
                ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
                ProtoWriter.WriteBoolean(isQuickTournament,writer);
            }
        }
        {
            int playerTeamIndex = value.PlayerTeamIndex;
            if(playerTeamIndex != 0)
            {
                ProtoWriter.WriteFieldHeader(3,WireType.Variant,writer);
                ProtoWriter.WriteInt32(playerTeamIndex,writer);
            }
        }
        {
            TournamentTeam[] teams = value.Teams;
            if(teams != null)
            {
                TournamentTeam[] enumerator = teams;
                for(int i=0; i<enumerator.Length; i++)
                {
                    if(enumerator[i] == null)continue;
                    ProtoWriter.WriteFieldHeader(4,WireType.String,writer);
                    var enumeratorItem = enumerator[i];
                    var token = ProtoWriter.StartSubItem(enumeratorItem,writer);
                    Write(enumeratorItem,writer);
                    ProtoWriter.EndSubItem(token,writer);
                }
            }
        }
        {
            int phase = value.Phase;
            if(phase != 0)
            {
                ProtoWriter.WriteFieldHeader(5,WireType.Variant,writer);
                ProtoWriter.WriteInt32(phase,writer);
            }
        }
        {
            List<MatchHistory> history = value.History;
            if(history != null)
            {
                List<MatchHistory>.Enumerator enumerator0 = history.GetEnumerator();
                while(enumerator0.MoveNext())
                {
                    ProtoWriter.WriteFieldHeader(6,WireType.String,writer);
                    var enumerator0Item = enumerator0.Current;
                    var token0 = ProtoWriter.StartSubItem(enumerator0Item,writer);
                    Write(enumerator0Item,writer);
                    ProtoWriter.EndSubItem(token0,writer);
                }
            }
        }
        {
            // GroupHierarchy is written unpacked, one field 7 header and varint per element. Zeros
            // are included, because only single scalar fields skip their default.
            int[] groupHierarchy = value.GroupHierarchy;
            if(groupHierarchy != null)
            {
                int[] enumerator1 = groupHierarchy;
                for(int i0=0; i0<enumerator1.Length; i0++)
                {
                    int enumerator1Item = enumerator1[i0];
                    {
                        ProtoWriter.WriteFieldHeader(7,WireType.Variant,writer);
                        ProtoWriter.WriteInt32(enumerator1Item,writer);
                    }
                }
            }
        }
        {
            KnockoutHistory[] knockoutHierarchy16 = value.KnockoutHierarchy16;
            if(knockoutHierarchy16 != null)
            {
                // The three knockout arrays use fields 8, 9 and 10 with identical element
                // handling. KnockoutHierarchy2 below is a single object under field 11.
                KnockoutHistory[] enumerator2 = knockoutHierarchy16;
                for(int i1=0; i1<enumerator2.Length; i1++)
                {
                    if(enumerator2[i1] == null)continue;
                    ProtoWriter.WriteFieldHeader(8,WireType.String,writer);
                    var enumerator2Item = enumerator2[i1];
                    var token1 = ProtoWriter.StartSubItem(enumerator2Item,writer);
                    Write(enumerator2Item,writer);
                    ProtoWriter.EndSubItem(token1,writer);
                }
            }
        }
        {
            KnockoutHistory[] knockoutHierarchy8 = value.KnockoutHierarchy8;
            if(knockoutHierarchy8 != null)
            {
                KnockoutHistory[] enumerator3 = knockoutHierarchy8;
                for(int i2=0; i2<enumerator3.Length; i2++)
                {
                    if(enumerator3[i2] == null)continue;
                    ProtoWriter.WriteFieldHeader(9,WireType.String,writer);
                    var enumerator3Item = enumerator3[i2];
                    var token2 = ProtoWriter.StartSubItem(enumerator3Item,writer);
                    Write(enumerator3Item,writer);
                    ProtoWriter.EndSubItem(token2,writer);
                }
            }
        }
        {
            KnockoutHistory[] knockoutHierarchy4 = value.KnockoutHierarchy4;
            if(knockoutHierarchy4 != null)
            {
                KnockoutHistory[] enumerator4 = knockoutHierarchy4;
                for(int i3=0; i3<enumerator4.Length; i3++)
                {
                    if(enumerator4[i3] == null)continue;
                    ProtoWriter.WriteFieldHeader(10,WireType.String,writer);
                    var enumerator4Item = enumerator4[i3];
                    var token3 = ProtoWriter.StartSubItem(enumerator4Item,writer);
                    Write(enumerator4Item,writer);
                    ProtoWriter.EndSubItem(token3,writer);
                }
            }
        }
        {
            KnockoutHistory knockoutHierarchy2 = value.KnockoutHierarchy2;
            if(knockoutHierarchy2 != null)
            {
                ProtoWriter.WriteFieldHeader(11,WireType.String,writer);
                var token4 = ProtoWriter.StartSubItem(knockoutHierarchy2,writer);
                Write(knockoutHierarchy2,writer);
                ProtoWriter.EndSubItem(token4,writer);
            }
        }
    }
    /// <summary>
    /// Reads Tournament with the usual create-on-first-field loop. Array fields grow by merging,
    /// lists grow in place, and the single KnockoutHistory member is filled in place when it
    /// already exists.
    /// </summary>
    private static Tournament Read(Tournament value, ProtoReader reader){
        int field;
        while((field = reader.ReadFieldHeader()) > 0){
            if(field == 1)
            {
                if(value == null)
                {
                    value = new Tournament();
                    ProtoReader.NoteObject(value,reader);
                }
                value.IsClassic = reader.ReadBoolean();
            }else if(field == 2)
            {
                if(value == null)
                {
                    value = new Tournament();
                    ProtoReader.NoteObject(value,reader);
                }
                value.IsQuickTournament = reader.ReadBoolean();
            }else if(field == 3)
            {
                if(value == null)
                {
                    value = new Tournament();
                    ProtoReader.NoteObject(value,reader);
                }
                value.PlayerTeamIndex = reader.ReadInt32();
            }else if(field == 4)
            {
                if(value == null)
                {
                    value = new Tournament();
                    ProtoReader.NoteObject(value,reader);
                }
                // Arrays cannot grow, so incoming elements are first collected in a list, then
                // copied into a new array after the old elements. For example, Teams of length 2
                // plus three incoming entries gives a new array of length 5, with the old two at
                // indexes 0 and 1. Unlike the list fields, the property is always replaced with
                // the new array.
                TournamentTeam[] teams = value.Teams;
                System.Collections.Generic.List<TournamentTeam> readItems = new System.Collections.Generic.List<TournamentTeam>();
                int fieldNumber = reader.FieldNumber;
                do
                {
                    var token = ProtoReader.StartSubItem(reader);
                    // Each team element is read from null, so it is always a new TournamentTeam.
                    TournamentTeam item = Read((TournamentTeam) null,reader);
                    ProtoReader.EndSubItem(token,reader);
                    readItems.Add(item);
                }while(reader.TryReadFieldHeader(fieldNumber));
                int existingCount = teams == null ? 0 : teams.Length;
                TournamentTeam[] merged = new TournamentTeam[existingCount + readItems.Count];
                if(existingCount != 0)teams.CopyTo(merged,0);
                readItems.CopyTo(merged,existingCount);
                if(merged!=null)value.Teams = merged;
            }else if(field == 5)
            {
                if(value == null)
                {
                    value = new Tournament();
                    ProtoReader.NoteObject(value,reader);
                }
                value.Phase = reader.ReadInt32();
            }else if(field == 6)
            {
                if(value == null)
                {
                    value = new Tournament();
                    ProtoReader.NoteObject(value,reader);
                }
                List<MatchHistory> history = value.History;
                List<MatchHistory> existing = history;
                // History follows the list rule used for Stats: it is appended in place when it
                // exists and assigned only when newly built.
                if(history==null){history = new System.Collections.Generic.List<MatchHistory>();}
                int fieldNumber = reader.FieldNumber;
                do
                {
                    var token = ProtoReader.StartSubItem(reader);
                    MatchHistory item = Read((MatchHistory) null, reader);
                    ProtoReader.EndSubItem(token,reader);
                    history.Add(item);
                }while(reader.TryReadFieldHeader(fieldNumber));
                existing = existing==history?null:history;
                if(existing!=null)value.History = existing;
            }else if(field == 7)
            {
                if(value == null)
                {
                    value = new Tournament();
                    ProtoReader.NoteObject(value,reader);
                }
                int[] groupHierarchy = value.GroupHierarchy;
                System.Collections.Generic.List<int> readItems = new System.Collections.Generic.List<int>();
                // Field 7 accepts two encodings. One is repeated varint fields with one header per
                // number, which is how this class writes them. The other is a single packed
                // length-delimited block, read until HasSubValue reports no more varints inside
                // it. Both paths append to readItems, which is then merged like the Teams array.
                if(reader.WireType != WireType.String)
                {
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        readItems.Add(reader.ReadInt32());
                    }while(reader.TryReadFieldHeader(fieldNumber));
                }else
                {
                    var token0 = ProtoReader.StartSubItem(reader);
                    while(ProtoReader.HasSubValue(WireType.Variant,reader))readItems.Add(reader.ReadInt32());
                    ProtoReader.EndSubItem(token0,reader);
                }
                // Existing GroupHierarchy values come first, then those just read. For example,
                // [1, 2] followed by incoming [3] becomes [1, 2, 3].
                int existingCount = groupHierarchy == null ? 0 : groupHierarchy.Length;
                int[] merged = new int[existingCount + readItems.Count];
                if(existingCount != 0)groupHierarchy.CopyTo(merged,0);
                readItems.CopyTo(merged,existingCount);
                if(merged!=null)value.GroupHierarchy = merged;
            }else if(field == 8)
            {
                if(value == null)
                {
                    value = new Tournament();
                    ProtoReader.NoteObject(value,reader);
                }
                // Uses the same collect-then-merge pattern as Teams. A second, non-adjacent run of
                // field 8 later in the message grows the array again.
                KnockoutHistory[] knockoutHierarchy16 = value.KnockoutHierarchy16;
                System.Collections.Generic.List<KnockoutHistory> readItems = new System.Collections.Generic.List<KnockoutHistory>();
                int fieldNumber = reader.FieldNumber;
                do
                {
                    var token = ProtoReader.StartSubItem(reader);
                    KnockoutHistory item = Read((KnockoutHistory) null,reader);
                    ProtoReader.EndSubItem(token,reader);
                    readItems.Add(item);
                }while(reader.TryReadFieldHeader(fieldNumber));
                int existingCount = knockoutHierarchy16 == null ? 0 : knockoutHierarchy16.Length;
                KnockoutHistory[] merged = new KnockoutHistory[existingCount + readItems.Count];
                if(existingCount != 0)knockoutHierarchy16.CopyTo(merged,0);
                readItems.CopyTo(merged,existingCount);
                if(merged!=null)value.KnockoutHierarchy16 = merged;
            }else if(field == 9)
            {
                if(value == null)
                {
                    value = new Tournament();
                    ProtoReader.NoteObject(value,reader);
                }
                KnockoutHistory[] knockoutHierarchy8 = value.KnockoutHierarchy8;
                System.Collections.Generic.List<KnockoutHistory> readItems = new System.Collections.Generic.List<KnockoutHistory>();
                int fieldNumber = reader.FieldNumber;
                do
                {
                    var token = ProtoReader.StartSubItem(reader);
                    KnockoutHistory item = Read((KnockoutHistory) null,reader);
                    ProtoReader.EndSubItem(token,reader);
                    readItems.Add(item);
                }while(reader.TryReadFieldHeader(fieldNumber));
                int existingCount = knockoutHierarchy8 == null ? 0 : knockoutHierarchy8.Length;
                KnockoutHistory[] merged = new KnockoutHistory[existingCount + readItems.Count];
                if(existingCount != 0)knockoutHierarchy8.CopyTo(merged,0);
                readItems.CopyTo(merged,existingCount);
                if(merged!=null)value.KnockoutHierarchy8 = merged;
            }else if(field == 10)
            {
                if(value == null)
                {
                    value = new Tournament();
                    ProtoReader.NoteObject(value,reader);
                }
                KnockoutHistory[] knockoutHierarchy4 = value.KnockoutHierarchy4;
                System.Collections.Generic.List<KnockoutHistory> readItems = new System.Collections.Generic.List<KnockoutHistory>();
                int fieldNumber = reader.FieldNumber;
                do
                {
                    var token = ProtoReader.StartSubItem(reader);
                    KnockoutHistory item = Read((KnockoutHistory) null,reader);
                    ProtoReader.EndSubItem(token,reader);
                    readItems.Add(item);
                }while(reader.TryReadFieldHeader(fieldNumber));
                int existingCount = knockoutHierarchy4 == null ? 0 : knockoutHierarchy4.Length;
                KnockoutHistory[] merged = new KnockoutHistory[existingCount + readItems.Count];
                if(existingCount != 0)knockoutHierarchy4.CopyTo(merged,0);
                readItems.CopyTo(merged,existingCount);
                if(merged!=null)value.KnockoutHierarchy4 = merged;
            }else if(field == 11)
            {
                if(value == null)
                {
                    value = new Tournament();
                    ProtoReader.NoteObject(value,reader);
                }
                // KnockoutHierarchy2 is filled in place when one exists, like the Tournament
                // members of StrikerData.
                var current = value.KnockoutHierarchy2;
                var token2 = ProtoReader.StartSubItem(reader);
                KnockoutHistory knockoutHierarchy2 = Read(current,reader);
                ProtoReader.EndSubItem(token2,reader);
                if(knockoutHierarchy2!=null)value.KnockoutHierarchy2 = knockoutHierarchy2;
            }else
            {
                if(value == null)
                {
                    value = new Tournament();
                    ProtoReader.NoteObject(value,reader);
                }
                reader.SkipField();
            }
        }
        if(value == null)
        {
            value = new Tournament();
            ProtoReader.NoteObject(value,reader);
        }
        return value;
    }
    /// <summary>
    /// KnockoutHistory consists of three integers under fields 1 to 3, each omitted when 0.
    /// </summary>
    private static void Write(KnockoutHistory value, ProtoWriter writer){
        if(value.GetType() != typeof(KnockoutHistory))
            TypeModel.ThrowUnexpectedSubtype(typeof(KnockoutHistory),value.GetType());
        {
            int teamA = value.TeamA;
            if(teamA != 0)
            {
                ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
                ProtoWriter.WriteInt32(teamA,writer);
            }
        }
        {
            int teamB = value.TeamB;
            if(teamB != 0)
            {
                ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
                ProtoWriter.WriteInt32(teamB,writer);
            }
        }
        {
            int historyIndex = value.HistoryIndex;
            if(historyIndex != 0)
            {
                ProtoWriter.WriteFieldHeader(3,WireType.Variant,writer);
                ProtoWriter.WriteInt32(historyIndex,writer);
            }
        }
    }
    /// <summary>
    /// Has the same loop shape as the other class readers. A KnockoutHistory read from an empty
    /// sub-message has all three integers at whatever its constructor sets.
    /// </summary>
    private static KnockoutHistory Read(KnockoutHistory value, ProtoReader reader){
        int field;
        while((field = reader.ReadFieldHeader()) > 0){
            if(field == 1)
            {
                if(value == null)
                {
                    value = new KnockoutHistory();
                    ProtoReader.NoteObject(value,reader);
                }
                value.TeamA = reader.ReadInt32();
            }else if(field == 2)
            {
                if(value == null)
                {
                    value = new KnockoutHistory();
                    ProtoReader.NoteObject(value,reader);
                }
                value.TeamB = reader.ReadInt32();
            }else if(field == 3)
            {
                if(value == null)
                {
                    value = new KnockoutHistory();
                    ProtoReader.NoteObject(value,reader);
                }
                value.HistoryIndex = reader.ReadInt32();
            }else
            {
                if(value == null)
                {
                    value = new KnockoutHistory();
                    ProtoReader.NoteObject(value,reader);
                }
                reader.SkipField();
            }
        }
        if(value == null)
        {
            value = new KnockoutHistory();
            ProtoReader.NoteObject(value,reader);
        }
        return value;
    }
    /// <summary>
    /// TeamStat consists of six integers under fields 1 to 6, each omitted when 0. An all-zero
    /// TeamStat still occupies one entry in the enclosing list, as an empty sub-message.
    /// </summary>
    private static void Write(TeamStat value, ProtoWriter writer){
        if(value.GetType() != typeof(TeamStat))
            TypeModel.ThrowUnexpectedSubtype(typeof(TeamStat),value.GetType());
        {
            int teamID = value.TeamID;
            if(teamID != 0)
            {
                ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
                ProtoWriter.WriteInt32(teamID,writer);
            }
        }
        {
            int played = value.Played;
            if(played != 0)
            {
                ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
                ProtoWriter.WriteInt32(played,writer);
            }
        }
        {
            int wins = value.Wins;
            if(wins != 0)
            {
                ProtoWriter.WriteFieldHeader(3,WireType.Variant,writer);
                ProtoWriter.WriteInt32(wins,writer);
            }
        }
        {
            int goals = value.Goals;
            if(goals != 0)
            {
                ProtoWriter.WriteFieldHeader(4,WireType.Variant,writer);
                ProtoWriter.WriteInt32(goals,writer);
            }
        }
        {
            int cardsCollected = value.CardsCollected;
            if(cardsCollected != 0)
            {
                ProtoWriter.WriteFieldHeader(5,WireType.Variant,writer);
                ProtoWriter.WriteInt32(cardsCollected,writer);
            }
        }
        {
            int trophiesWon = value.TrophiesWon;
            if(trophiesWon != 0)
            {
                ProtoWriter.WriteFieldHeader(6,WireType.Variant,writer);
                ProtoWriter.WriteInt32(trophiesWon,writer);
            }
        }
    }
    /// <summary>
    /// Maps fields 1 to 6 back to the same six properties and skips every other number.
    /// </summary>
    private static TeamStat Read(TeamStat value, ProtoReader reader){
        int field;
        while((field = reader.ReadFieldHeader()) > 0){
            if(field == 1)
            {
                if(value == null)
                {
                    value = new TeamStat();
                    ProtoReader.NoteObject(value,reader);
                }
                value.TeamID = reader.ReadInt32();
            }else if(field == 2)
            {
                if(value == null)
                {
                    value = new TeamStat();
                    ProtoReader.NoteObject(value,reader);
                }
                value.Played = reader.ReadInt32();
            }else if(field == 3)
            {
                if(value == null)
                {
                    value = new TeamStat();
                    ProtoReader.NoteObject(value,reader);
                }
                value.Wins = reader.ReadInt32();
            }else if(field == 4)
            {
                if(value == null)
                {
                    value = new TeamStat();
                    ProtoReader.NoteObject(value,reader);
                }
                value.Goals = reader.ReadInt32();
            }else if(field == 5)
            {
                if(value == null)
                {
                    value = new TeamStat();
                    ProtoReader.NoteObject(value,reader);
                }
                value.CardsCollected = reader.ReadInt32();
            }else if(field == 6)
            {
                if(value == null)
                {
                    value = new TeamStat();
                    ProtoReader.NoteObject(value,reader);
                }
                value.TrophiesWon = reader.ReadInt32();
            }else
            {
                if(value == null)
                {
                    value = new TeamStat();
                    ProtoReader.NoteObject(value,reader);
                }
                reader.SkipField();
            }
        }
        if(value == null)
        {
            value = new TeamStat();
            ProtoReader.NoteObject(value,reader);
        }
        return value;
    }
    /// <summary>
    /// TournamentTeam writes eight scalar integers in fields 1 to 8, then the HistoryIDs list as
    /// repeated field 9, then GroupId in field 10. The reader does not depend on this order,
    /// because it dispatches on each header's number.
    /// </summary>
    private static void Write(TournamentTeam value, ProtoWriter writer){
        if(value.GetType() != typeof(TournamentTeam))
            TypeModel.ThrowUnexpectedSubtype(typeof(TournamentTeam),value.GetType());
        {
            int id = value.ID;
            if(id != 0)
            {
                ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
                ProtoWriter.WriteInt32(id,writer);
            }
        }
        {
            int played = value.Played;
            if(played != 0)
            {
                ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
                ProtoWriter.WriteInt32(played,writer);
            }
        }
        {
            int won = value.Won;
            if(won != 0)
            {
                ProtoWriter.WriteFieldHeader(3,WireType.Variant,writer);
                ProtoWriter.WriteInt32(won,writer);
            }
        }
        {
            int drawn = value.Drawn;
            if(drawn != 0)
            {
                ProtoWriter.WriteFieldHeader(4,WireType.Variant,writer);
                ProtoWriter.WriteInt32(drawn,writer);
            }
        }
        {
            int lost = value.Lost;
            if(lost != 0)
            {
                ProtoWriter.WriteFieldHeader(5,WireType.Variant,writer);
                ProtoWriter.WriteInt32(lost,writer);
            }
        }
        {
            int goalsFor = value.GF;
            if(goalsFor != 0)
            {
                ProtoWriter.WriteFieldHeader(6,WireType.Variant,writer);
                ProtoWriter.WriteInt32(goalsFor,writer);
            }
        }
        {
            int goalsAgainst = value.GA;
            if(goalsAgainst != 0)
            {
                ProtoWriter.WriteFieldHeader(7,WireType.Variant,writer);
                ProtoWriter.WriteInt32(goalsAgainst,writer);
            }
        }
        {
            int points = value.Points;
            if(points != 0)
            {
                ProtoWriter.WriteFieldHeader(8,WireType.Variant,writer);
                ProtoWriter.WriteInt32(points,writer);
            }
        }
        {
            // List elements are written even when 0, unlike the scalar fields. For example,
            // HistoryIDs [0, 4] writes two field 9 entries.
            System.Collections.Generic.List<int> historyIDs = value.HistoryIDs;
            if(historyIDs != null)
            {
                System.Collections.Generic.List<int>.Enumerator enumerator = historyIDs.GetEnumerator();
                while(enumerator.MoveNext())
                {
                    int enumeratorItem = enumerator.Current;
                    {
                        ProtoWriter.WriteFieldHeader(9,WireType.Variant,writer);
                        ProtoWriter.WriteInt32(enumeratorItem,writer);
                    }
                }
            }
        }
        {
            int groupId = value.GroupId;
            if(groupId != 0)
            {
                ProtoWriter.WriteFieldHeader(10,WireType.Variant,writer);
                ProtoWriter.WriteInt32(groupId,writer);
            }
        }
    }
    /// <summary>
    /// Maps fields 1 to 10 back onto TournamentTeam. Field 9 is the only one that accumulates
    /// rather than overwrites.
    /// </summary>
    private static TournamentTeam Read(TournamentTeam value, ProtoReader reader){
        int field;
        while((field = reader.ReadFieldHeader()) > 0){
            if(field == 1)
            {
                if(value == null)
                {
                    value = new TournamentTeam();
                    ProtoReader.NoteObject(value,reader);
                }
                value.ID = reader.ReadInt32();
            }else if(field == 2)
            {
                if(value == null)
                {
                    value = new TournamentTeam();
                    ProtoReader.NoteObject(value,reader);
                }
                value.Played = reader.ReadInt32();
            }else if(field == 3)
            {
                if(value == null)
                {
                    value = new TournamentTeam();
                    ProtoReader.NoteObject(value,reader);
                }
                value.Won = reader.ReadInt32();
            }else if(field == 4)
            {
                if(value == null)
                {
                    value = new TournamentTeam();
                    ProtoReader.NoteObject(value,reader);
                }
                value.Drawn = reader.ReadInt32();
            }else if(field == 5)
            {
                if(value == null)
                {
                    value = new TournamentTeam();
                    ProtoReader.NoteObject(value,reader);
                }
                value.Lost = reader.ReadInt32();
            }else if(field == 6)
            {
                if(value == null)
                {
                    value = new TournamentTeam();
                    ProtoReader.NoteObject(value,reader);
                }
                value.GF = reader.ReadInt32();
            }else if(field == 7)
            {
                if(value == null)
                {
                    value = new TournamentTeam();
                    ProtoReader.NoteObject(value,reader);
                }
                value.GA = reader.ReadInt32();
            }else if(field == 8)
            {
                if(value == null)
                {
                    value = new TournamentTeam();
                    ProtoReader.NoteObject(value,reader);
                }
                value.Points = reader.ReadInt32();
            }else if(field == 9)
            {
                if(value == null)
                {
                    value = new TournamentTeam();
                    ProtoReader.NoteObject(value,reader);
                }
                System.Collections.Generic.List<int> historyIDs = value.HistoryIDs;
                System.Collections.Generic.List<int> existing = historyIDs;
                if(historyIDs==null){historyIDs = new System.Collections.Generic.List<int>();}
                // Like GroupHierarchy, field 9 accepts either repeated varints or one packed
                // block. Here the items go straight into the list, appended in place when
                // HistoryIDs already exists, with no array copy.
                if(reader.WireType != WireType.String)
                {
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        historyIDs.Add(reader.ReadInt32());
                    }while(reader.TryReadFieldHeader(fieldNumber));
                }else
                {
                    var token0 = ProtoReader.StartSubItem(reader);
                    while(ProtoReader.HasSubValue(WireType.Variant,reader))historyIDs.Add(reader.ReadInt32());
                    ProtoReader.EndSubItem(token0,reader);
                }
                // The setter runs only when the list was newly created, by the same comparison
                // used for the StrikerData lists.
                existing = existing==historyIDs?null:historyIDs;
                if(existing!=null)value.HistoryIDs = existing;
            }else if(field == 10)
            {
                if(value == null)
                {
                    value = new TournamentTeam();
                    ProtoReader.NoteObject(value,reader);
                }
                value.GroupId = reader.ReadInt32();
            }else
            {
                if(value == null)
                {
                    value = new TournamentTeam();
                    ProtoReader.NoteObject(value,reader);
                }
                reader.SkipField();
            }
        }
        if(value == null)
        {
            value = new TournamentTeam();
            ProtoReader.NoteObject(value,reader);
        }
        return value;
    }
    /// <summary>
    /// MatchHistory consists of four integers under fields 1 to 4, each omitted when 0. A 0–0 match
    /// between teams numbered 0 therefore writes an empty sub-message.
    /// </summary>
    private static void Write(MatchHistory value, ProtoWriter writer){
        if(value.GetType() != typeof(MatchHistory))
            TypeModel.ThrowUnexpectedSubtype(typeof(MatchHistory),value.GetType());
        {
            int teamA = value.TeamA;
            if(teamA != 0)
            {
                ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
                ProtoWriter.WriteInt32(teamA,writer);
            }
        }
        {
            int teamB = value.TeamB;
            if(teamB != 0)
            {
                ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
                ProtoWriter.WriteInt32(teamB,writer);
            }
        }
        {
            int scoreA = value.ScoreA;
            if(scoreA != 0)
            {
                ProtoWriter.WriteFieldHeader(3,WireType.Variant,writer);
                ProtoWriter.WriteInt32(scoreA,writer);
            }
        }
        {
            int scoreB = value.ScoreB;
            if(scoreB != 0)
            {
                ProtoWriter.WriteFieldHeader(4,WireType.Variant,writer);
                ProtoWriter.WriteInt32(scoreB,writer);
            }
        }
    }
    /// <summary>
    /// Maps fields 1 to 4 onto TeamA, TeamB, ScoreA and ScoreB and skips any other number.
    /// </summary>
    private static MatchHistory Read(MatchHistory value, ProtoReader reader){
        int field;
        while((field = reader.ReadFieldHeader()) > 0){
            if(field == 1)
            {
                if(value == null)
                {
                    value = new MatchHistory();
                    ProtoReader.NoteObject(value,reader);
                }
                value.TeamA = reader.ReadInt32();
            }else if(field == 2)
            {
                if(value == null)
                {
                    value = new MatchHistory();
                    ProtoReader.NoteObject(value,reader);
                }
                value.TeamB = reader.ReadInt32();
            }else if(field == 3)
            {
                if(value == null)
                {
                    value = new MatchHistory();
                    ProtoReader.NoteObject(value,reader);
                }
                value.ScoreA = reader.ReadInt32();
            }else if(field == 4)
            {
                if(value == null)
                {
                    value = new MatchHistory();
                    ProtoReader.NoteObject(value,reader);
                }
                value.ScoreB = reader.ReadInt32();
            }else
            {
                if(value == null)
                {
                    value = new MatchHistory();
                    ProtoReader.NoteObject(value,reader);
                }
                reader.SkipField();
            }
        }
        if(value == null)
        {
            value = new MatchHistory();
            ProtoReader.NoteObject(value,reader);
        }
        return value;
    }
    /// <summary>
    /// Unlike the Price member, the standalone enum is always written, including Token as 0,
    /// under field number 1.
    /// </summary>
    private static void Write(PriceType value, ProtoWriter writer){
        // Uses the same 0 to 3 table as the Price writer. A value outside the four named members
        // goes to ThrowEnumException after the header has already been written.
        ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
        if(value == PriceType.Token){
            ProtoWriter.WriteInt32(0,writer);
        }else if(value == PriceType.Coin){
            ProtoWriter.WriteInt32(1,writer);
        }else if(value == PriceType.RealMoney){
            ProtoWriter.WriteInt32(2,writer);
        }else if(value == PriceType.VideoAD){
            ProtoWriter.WriteInt32(3,writer);
        }else ProtoWriter.ThrowEnumException(writer,value);
    }
    /// <summary>
    /// Reads the integer directly, with no header loop, and maps it through the same table as the
    /// writer. For example, raw 1 gives Coin, and raw 4 reaches ThrowEnumException.
    /// </summary>
    private static PriceType Read(PriceType value, ProtoReader reader){
        PriceType result = default(PriceType);
        int rawType = reader.ReadInt32();
        if(rawType == 0){
            result = PriceType.Token;
        }else if(rawType == 1){
            result = PriceType.Coin;
        }else if(rawType == 2){
            result = PriceType.RealMoney;
        }else if(rawType == 3){
            result = PriceType.VideoAD;
        }else reader.ThrowEnumException(typeof (PriceType),rawType);
        return result;
    }
    /// <summary>
    /// Both key and value are always written, even when 0, so every map entry on the wire holds
    /// both fields. For example, key 4 with value 0 writes field 1 = 4 and field 2 = 0.
    /// </summary>
    private static void Write(System.Collections.Generic.KeyValuePair<int, int> data, ProtoWriter writer){
        int key = data.Key;
        ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
        ProtoWriter.WriteInt32(key,writer);
        int value = data.Value;
        ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
        ProtoWriter.WriteInt32(value,writer);
    }
    /// <summary>
    /// Starts from the incoming pair's key and value and overwrites each as its field appears,
    /// skipping unknown numbers. KeyValuePair is immutable, so a new pair is built after the loop
    /// and returned, and callers must use the return value.
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<int, int> Read(System.Collections.Generic.KeyValuePair<int, int> data, ProtoReader reader){
        int key = data.Key;
        int value = data.Value;
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0){
            switch(fieldNumber){
                case 1:
                    key = reader.ReadInt32();
                    break;
                case 2:
                    value = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        data = new KeyValuePair<int,int>(key,value);
        return data;
    }
    protected override int GetKeyImpl(System.Type type)
    {
        // IList.IndexOf compares by equality, so it returns -1 for any type not in the array,
        // including a subclass of a listed type.
        return ((System.Collections.IList)knownTypes).IndexOf(type);
    }
    /// <summary>
    /// Casts value to the type stored at that key and calls its writer. A key outside 0 to 10
    /// writes nothing. Keys 9 and 10 unbox a PriceType or a KeyValuePair&lt;int,int&gt;, so a boxed
    /// value of any other type fails the cast.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter writer)
    {
        switch(key)
        {
        case 0: Write((RateHelper) value,writer);break;
        case 1: Write((GameStat) value,writer);break;
        case 2: Write((Price) value,writer);break;
        case 3: Write((StrikerData) value,writer);break;
        case 4: Write((Tournament) value,writer);break;
        case 5: Write((KnockoutHistory) value,writer);break;
        case 6: Write((TeamStat) value,writer);break;
        case 7: Write((TournamentTeam) value,writer);break;
        case 8: Write((MatchHistory) value,writer);break;
        case 9: Write((PriceType) value,writer);break;
        case 10: Write((System.Collections.Generic.KeyValuePair<int,int>) value,writer);break;
        default:break;
        }
    }
    /// <summary>
    /// Returns the object read for that key, or null for a key outside 0 to 10. Keys 0 to 8 pass
    /// value on as the instance to fill, and a null cast to a class stays null. Keys 9 and 10 are
    /// value types, so they go through helpers that check for null before unboxing.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoReader reader)
    {
        switch(key)
        {
        case 0: return Read((RateHelper) value,reader);
        case 1: return Read((GameStat) value,reader);
        case 2: return Read((Price) value,reader);
        case 3: return Read((StrikerData) value,reader);
        case 4: return Read((Tournament) value,reader);
        case 5: return Read((KnockoutHistory) value,reader);
        case 6: return Read((TeamStat) value,reader);
        case 7: return Read((TournamentTeam) value,reader);
        case 8: return Read((MatchHistory) value,reader);
        case 9: return ReadPriceTypeOrDefault(value,reader);
        case 10: return ReadKeyValuePairOrDefault(value,reader);
        default:return null;
        }
    }
    internal static object ReadPriceTypeOrDefault(object value, ProtoReader reader)
    {
        // Unboxes an existing PriceType when one is given, otherwise starts from
        // default(PriceType). The result is boxed again by the object return type.
        if(value!=null)return Read((PriceType) value,reader);
        return Read(default(PriceType),reader);
    }
    internal static object ReadKeyValuePairOrDefault(object value, ProtoReader reader)
    {
        // A supplied pair's key and value become the starting values for any field the entry
        // lacks. With null, missing fields become 0, as in the StrikerData map reader.
        if(value!=null)return Read((System.Collections.Generic.KeyValuePair<int,int>) value,reader);
        return Read(default(System.Collections.Generic.KeyValuePair<int,int>),reader);
    }
}
