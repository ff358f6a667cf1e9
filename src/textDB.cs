/*
 * Turns an integer text key into a display string for the language currently chosen in the game.
 * Every call to getText reads GameManager.Instance.gameLanguage again and indexes one of three
 * parallel arrays with the same key. Nothing is cached, and no state is kept between calls. The
 * three arrays are only ever read, and they are fixed once the component's field initializers have
 * run. As a result, a language change shows up in the very next lookup, and nothing needs to be
 * rebuilt or reloaded.
 */
using UnityEngine;

/// <summary>
/// The game's text table: every message, prompt and menu label, by key, in the language of GameManager.gameLanguage.
/// "SPA" reads SPA, "BRA" reads BRA, and any other code reads ENG. Each array holds keys 0 to 616 in order, so
/// the line of key n is entry n; C# requires exactly 617 initializers for new string[617]. A key that no
/// caller reads is an empty string. The bitmap font (setBMF) has glyphs only for 0-9 and A-Z and characterLength
/// knows no accented letters, so SPA and BRA are written in plain capitals without accents.
/// </summary>
public class textDB : MonoBehaviour {

    /// <summary>
    /// Returns the entry at position key of the chosen array, with no range check. A negative key,
    /// or one of 617 or more, throws IndexOutOfRangeException. Every element is a string literal,
    /// so the result is never null, and callers can concatenate or measure it directly. Keys that
    /// no caller reads come back as an empty string. For example, getText(484) gives "LEVEL UP!" in
    /// English, "SUBIO DE NIVEL!" in Spanish and "SUBIU DE NIVEL!" in Portuguese. Because the
    /// arrays are parallel, changing the wording of one key in one language leaves the others
    /// untouched.
    /// </summary>
    public string getText(int key) {
        // The language code is fetched from the GameManager singleton on each lookup. If Instance
        // is not yet set, this line throws NullReferenceException before any array is touched.
        // Switching on a string compares codes exactly and case-sensitively, so "spa" or "Spa"
        // does not match the Spanish case and falls through to English. A null gameLanguage
        // matches no case label and also reaches the default branch.
        switch (GameManager.Instance.gameLanguage) {
            // Only the exact code "SPA" selects the Spanish table.
            case "SPA":
                // In Spanish some short battle words differ from English, and the joined lines are
                // built around that. Key 357 is ":" where English has "'S", so a name followed
                // directly by this key reads like "GOBLIN:". Keys 325 and 326 are both "UN", so
                // either of the two gives the same article. Key 505 is "ESPANOL", which names this
                // table in the language menu.
                return SPA[key];
            // Only the exact code "BRA" selects the Brazilian Portuguese table.
            case "BRA":
                // The Portuguese table mirrors the Spanish choices for the shared battle words.
                // Key 357 is ":", and keys 325 and 326 are both "UM". Its own labels fill the same
                // slots, for example key 505 "PORTUGUES" and key 514 "APAG" for the name-entry
                // delete button. Keys 532 and 533 give "NAO HA ESPACO PARA MAIS DO TIPO" and "NA
                // SUA BOLSA.", which a caller can place around a category word. Together they form
                // one sentence, as the English pair does.
                return BRA[key];
            // Any code other than "SPA" or "BRA" lands here, including null, lowercase spellings
            // and the empty string.
            default:
                // English is the fallback table, so an unrecognised setting still shows readable
                // text rather than failing. In English, keys 325 "A" and 326 "AN" differ, unlike
                // in the other two tables. Key 558 starts with a space in all three languages, for
                // example " WILL BE DIFFERENT!". That lets it be appended straight after a name
                // with no separator.
                return ENG[key];
        }
    }

    // Keys 107-131 are the skill names (107 + tree offset + level), 132-205 the move names and descriptions
    // (132 + 2*ID and 133 + 2*ID), 206-271 the item and weapon name parts and 272-292 the item descriptions.
    // English reads names and descriptions from the Item, Weapon and Move fields, so those keys matter here only
    // where a caller reads them directly (214 in the battle menu, 261/262 and 267 in NPC.cs).
    // Keys 325-381 are the battle engine's messages (battleEngine.cs, battleEngine.Spells.cs), which put the names
    // and numbers between them; 357 follows the name with no space. Keys 382-410 are read by no caller.
    private string[] ENG = new string[617]
    {
        "LONG AGO, TWO PEOPLES SHARED THIS LAND.", // 0
        "THE GOLDWOOD LIVED UNDER THE SUN.", // 1
        "THE DARKWOOD LIVED IN THE SHADOWS.", // 2
        "OUR WORK HERE IS DONE.", // 3
        "IT IS TIME FOR US TO GO.", // 4
        "FAREWELL, FRIEND.", // 5
        "ERASE ALL DATA?", // 6
        "ALL DATA HAS BEEN ERASED.", // 7
        "YOU PLACED THE RELIC ORB IN THE STATUE.", // 8
        "THE STATUE IS MISSING ITS ORB.", // 9
        "TIMES ARE HARD. I HAVE NOTHING LEFT.", // 10
        "SOMETHING IS MOVING UP AHEAD.", // 11
        "HALT! NONE SHALL PASS WITHOUT A FIGHT!", // 12
        "YOU FIGHT WELL.", // 13
        "TAKE THIS. YOU HAVE EARNED IT.", // 14
        "THE GOBLIN PENDANT TURNS YOU INTO A GBLN. USE IT FROM THE ITEM MENU.", // 15
        "THE PENDANT IS YOURS NOW. USE IT WELL.", // 16
        "ARE YOU READY TO FIGHT?", // 17
        "THEN COME AT ME!", // 18
        "TOO BAD. HERE I COME!", // 19
        "YOU WIN. THE WAY IS OPEN.", // 20
        "NOTHING HAPPENED.", // 21
        "YOU MADE IT THIS FAR. TAKE THIS KEY.", // 22
        "IT OPENS THE UPPER FLOORS OF THE TOWER.", // 23
        "WELCOME TO OUR TOWN, TRAVELER.", // 24
        "WOOF! WOOF!", // 25
        "WE GOLDWOOD FOLK LOVE A QUIET DAY.", // 26
        "THE SEA BREEZE IS NICE TODAY.", // 27
        "WE DARKWOOD FOLK KEEP TO OURSELVES.", // 28
        "I CAME HERE TO REST FOR A WHILE.", // 29
        "THE TOWER KEY... I WILL TAKE THAT.", // 30
        ". . .", // 31
        "GO ON. THE WAY IS OPEN.", // 32
        "NO ONE PASSES WITHOUT THE TOWER KEY.", // 33
        "HELLO. IT IS PEACEFUL HERE.", // 34
        "ARE YOU HURT? LET ME HELP YOU.", // 35
        "HOLD STILL.", // 36
        "THERE. YOU ARE GOOD AS NEW.", // 37
        "OH, A VISITOR.", // 38
        "VERY WELL. COME BACK LATER.", // 39
        "REST WELL, TRAVELER.", // 40
        "WELCOME TO THE INN.", // 41
        "COME BACK ANY TIME.", // 42
        "WELCOME. MAKE YOURSELF AT HOME.", // 43
        "THE SEA HAS BEEN ROUGH LATELY.", // 44
        "I LIKE TO WATCH THE WAVES.", // 45
        "MAY THE LIGHT GUIDE YOU.", // 46
        "TAKE THIS STONE, CHILD.", // 47
        "IT LETS YOU FORGET A SPELL YOU NO LONGER NEED.", // 48
        "YOUR", // 49
        "IS NOW LEVEL", // 50
        "", // 51
        "REST IN PEACE.", // 52
        "", // 53
        "", // 54
        "SO MANY NAMES ON THESE STONES.", // 55
        "WANT TO BUY SOMETHING?", // 56
        "", // 57
        "", // 58
        "", // 59
        "MONSTERS ROAM THIS AREA. BE CAREFUL.", // 60
        "THE AIR FEELS HEAVY HERE.", // 61
        "WAIT!", // 62
        "SHOW ME WHAT YOU CAN DO!", // 63
        "SEE YOU AROUND.", // 64
        "A GBLN! KEEP AWAY FROM ME!", // 65
        "DON'T BOTHER ME.", // 66
        "IT IS GOOD TO SEE YOU AGAIN.", // 67
        "A GBLN IN TOWN? GO AWAY!", // 68
        "THE FIELDS NEED RAIN.", // 69
        "", // 70
        "YOU HAVE DONE WELL. TAKE THIS.", // 71
        "PLAY IT AND IT WILL TAKE YOU HOME.", // 72
        "THE FLUTE WILL ALWAYS BRING YOU HOME.", // 73
        "NO ROOMS FOR GBLNS!", // 74
        "GET OUT OF HERE, GBLN!", // 75
        "THE WHOLE TOWN IS TALKING ABOUT YOU.", // 76
        "THANK YOU FOR ALL YOU HAVE DONE.", // 77
        "A GBLN? WE DON'T SERVE YOUR KIND.", // 78
        "EEK! A GBLN!", // 79
        "SHOO, GBLN!", // 80
        "WELCOME, TRAVELER.", // 81
        "THE BEDS HERE ARE VERY SOFT.", // 82
        "I AM JUST PASSING THROUGH.", // 83
        "YOU ARE A HERO TO US ALL.", // 84
        "THE SEA IS CALM AGAIN. THANK YOU.", // 85
        "NOW I CAN WATCH THE WAVES IN PEACE.", // 86
        "EVEN THE DEAD FEAR A GBLN.", // 87
        "MOM! THERE IS A GBLN HERE!", // 88
        "YOU USED THE CAPTAIN'S KEY.", // 89
        "IT IS LOCKED.", // 90
        "THANK YOU FOR SAVING ME.", // 91
        "PLEASE, GET ME OUT OF HERE!", // 92
        "WILL YOU HELP ME?", // 93
        "PLEASE... I HAVE NO ONE ELSE.", // 94
        "THANK YOU! I WILL WAIT FOR YOU.", // 95
        "YOU WILL NEED THIS KEY.", // 96
        "THE CAPTAIN'S CABIN IS BELOW DECK.", // 97
        "WHO GOES THERE?", // 98
        "FINE. TAKE THE KEY AND LEAVE.", // 99
        "I HAVE NOTHING MORE FOR YOU.", // 100
        "THE SHIP IS READY TO SAIL.", // 101
        "THE GROUND IS SHAKING...", // 102
        "OUR CARAVAN TRAVELS FAR AND WIDE.", // 103
        "THE ROADS ARE DANGEROUS THESE DAYS.", // 104
        "WE LEAVE AT DAWN.", // 105
        "MY FEET ARE SORE FROM WALKING.", // 106
        "COMBO", // 107
        "BLEED", // 108
        "FURY", // 109
        "EXECUTE", // 110
        "PIERCE", // 111
        "SCAVENGE", // 112
        "FOCUS", // 113
        "TRANSMUTE", // 114
        "MEMORY", // 115
        "MASTERY", // 116
        "GUARD", // 117
        "STURDY", // 118
        "ALERT", // 119
        "IRONWILL", // 120
        "THORNS", // 121
        "WARD", // 122
        "RESOLVE", // 123
        "HEX", // 124
        "ABSORB", // 125
        "RENEW", // 126
        "ESCAPE", // 127
        "AMBUSH", // 128
        "EVASION", // 129
        "AGILITY", // 130
        "COUNTER", // 131
        "ICE BOLT", // 132
        "CAST AN ICE SPEAR AT A FOE. CHANCE TO FREEZE.", // 133
        "VOIDSTRIKE", // 134
        "STRIKE A FOE USING DARK MAGIC. HIGH CRIT RATE.", // 135
        "MUDSLIDE", // 136
        "LAUNCH A WAVE OF MUD. CHANCE TO SLOW.", // 137
        "INCINERATE", // 138
        "POWERFUL FIRE MAGIC. CHANCE TO BRN.", // 139
        "FANG", // 140
        "INFLICT A WOUND BY BITING A FOE.", // 141
        "THUNDER CLAW", // 142
        "CLAW A FOE USING AIR MAGIC.", // 143
        "ICE CLAW", // 144
        "CLAW A FOE USING WATER MAGIC.", // 145
        "HADES SONG", // 146
        "SING A DARK SONG TO SLEEP THE FOE.", // 147
        "KINDLE", // 148
        "SET A FOE ON FIRE.", // 149
        "GEM TRICK", // 150
        "USE GEMS TO DAZZLE A FOE. CHANCE TO CONFUSE.", // 151
        "IMPRISON", // 152
        "ENCLOSE A FOE IN PLACE.", // 153
        "VENOM", // 154
        "INJECT THE FOE WITH A POWERFUL VENOM.", // 155
        "GROWTH", // 156
        "GROW IN SIZE. INCREASES ATT AND DEF.", // 157
        "REDUCE", // 158
        "SHRINK A FOE. DECREASES ATT AND DEF.", // 159
        "HAUNT", // 160
        "MAKE SILLY FACES TO HAUNT A FOE. CHANCE TO TORMENT.", // 161
        "STONESKIN", // 162
        "TURN SKIN INTO STONE. INCREASES DEF.", // 163
        "BARRIER", // 164
        "CREATE A SPHERE OF WATER. INCREASES S.DEF.", // 165
        "LIGHTNING", // 166
        "POWERFUL AIR MAGIC. CHANCE TO PRZ.", // 167
        "FRENZY", // 168
        "ATTACK A FOE MULTIPLE TIMES.", // 169
        "FAIRY KISS", // 170
        "CHARM A FOE WITH A KISS. CHANCE TO CHRM.", // 171
        "STAMPEDE", // 172
        "CAUSE A STAMPEDE OF MONSTERS.", // 173
        "LIFE DRAIN", // 174
        "BITE INTO A FOE TO ABSORB HP.", // 175
        "BEACON", // 176
        "USE MAGIC TO EMIT BURSTS OF LIGHT.", // 177
        "ROCK STORM", // 178
        "CAST A VIOLENT OUTBREAK OF ROCKS FALLING FROM THE SKY. NEEDS TO CHARGE.", // 179
        "HEAL", // 180
        "A SPELL THAT CURES WOUNDS. RESTORES 40 HP.", // 181
        "ROAR", // 182
        "A LOUD CRY THAT MAKES THE FOE LOWER ITS DEF.", // 183
        "CHANNEL", // 184
        "WITHDRAW MANA FROM AN OPPONENT.", // 185
        "SILVER ARROW", // 186
        "SHOOT A SILVER ARROW THAT MAY PARALYZE.", // 187
        "CELERITY", // 188
        "INCREASE YOUR EVASION.", // 189
        "MUD THROW", // 190
        "THROW MUD AT FOES FACE.", // 191
        "HOIST", // 192
        "PULL YOURSELF UP FOR VICTORY. RAISES S.ATT.", // 193
        "BILGE WATER", // 194
        "COVERS FOE IN DIRTY WATER. CHANCE TO PSN.", // 195
        "WATER SWORD", // 196
        "ATTACK A FOE WITH A SWORD MADE OF PURE MANA.", // 197
        "FLAME WHEEL", // 198
        "A CIRCLE OF FLAMES SORROUNDS THE FOE.", // 199
        "FUEL", // 200
        "BURN MANA TO RAISE ATT.", // 201
        "JUDGEMENT", // 202
        "AN ATTACK THAT DEALS 2/3 OF FOES MAX HP.", // 203
        "EXTINGUISH", // 204
        "SUPPRESSES THE FOE'S SPIRIT. GREATLY DECREASES S.DEF.", // 205
        "WOODEN", // 206
        "STAFF", // 207
        "LEATHER", // 208
        "SHIELD", // 209
        "PLATE", // 210
        "GREAVES", // 211
        "SPIKY", // 212
        "", // 213
        "SPELL", // 214
        "", // 215
        "LANCE", // 216
        "ROD", // 217
        "DAGGER", // 218
        "GREAT", // 219
        "SWORD", // 220
        "HEATER", // 221
        "IRONWALL", // 222
        "BERSERKER'S", // 223
        "AXE", // 224
        "PADDED", // 225
        "VEST", // 226
        "AMULET", // 227
        "STORM", // 228
        "BOOTS", // 229
        "WAR", // 230
        "NECKLACE", // 231
        "IRONHEART", // 232
        "ARMOR", // 233
        "SHORT", // 234
        "ANTIDOTE", // 235
        "SMALL", // 236
        "POTION", // 237
        "METEORITE", // 238
        "TARTARUS", // 239
        "KEY", // 240
        "PRZ", // 241
        "HEAL", // 242
        "WOOD", // 243
        "IRON", // 244
        "ORE", // 245
        "STRING", // 246
        "IRON BAR", // 247
        "RELIC", // 248
        "ORB", // 249
        "TOWER", // 250
        "MEMORIA", // 251
        "STONE", // 252
        "GOBLIN", // 253
        "PENDANT", // 254
        "CYCLONE", // 255
        "RING", // 256
        "CHARON'S", // 257
        "FLUTE", // 258
        "MED", // 259
        "CAPTAIN'S", // 260
        "SEA", // 261
        "HOOK", // 262
        "KING'S", // 263
        "FLUTE", // 264
        "BRN", // 265
        "SKILL", // 266
        "LANTERN", // 267
        "FRZ", // 268
        "NICE", // 269
        "MEAL", // 270
        "CLASS", // 271
        "A STRONG ALE THAT CURES POISON.", // 272
        "A MIX OF HERBS THAT HEALS THE USER BY 30 HP.", // 273
        "MATERIAL USED TO UPGRADE WEAPONS.", // 274
        "KEY TO ACCESS THE UPPER FLOORS OF THE GBLN TOWER.", // 275
        "A MEDICINE THAT CURES PARALYSIS.", // 276
        "AN ORB USED TO OPEN TARTARUS GATES.", // 277
        "KEY TO ACCESS THE UPPER FLOORS OF THE GBLN TOWER.", // 278
        "A RARE STONE THAT ENABLES YOU TO FORGET SPELLS.", // 279
        "A MAGICAL PENDANT THAT TURNS THE WEARER INTO A GBLN.", // 280
        "AN ARTIFACT THAT HOLDS INCREDIBLE AMOUNTS OF AIR MAGIC.", // 281
        "A MAGICAL FLUTE THAT TRANSPORTS THE USER TO KNOWN PLACES.", // 282
        "A MIX OF HERBS THAT HEALS THE USER BY 75 HP.", // 283
        "A KEY THAT LET'S YOU ACCESS THE CAPTAIN'S CABIN.", // 284
        "A DEVICE THAT LET'S YOU ATTACH TO OBJECTS.", // 285
        "A MAGICAL FLUTE THAT TRANSPORTS YOU BACK HOME.", // 286
        "A CREAM THAT CURES BURNS.", // 287
        "A RARE POTION. HOLDS KNOWLEDGE OF ANCIENT WARRIORS.", // 288
        "REVEALS AND IGNITES OBJECTS.", // 289
        "A WARM TEA.", // 290
        "NOTHING TASTES BETTER. RESTORES 15 HP AND MP.", // 291
        "A RARE POTION THAT CHANGES YOUR FIGHTING STYLE.", // 292
        "DISCARD", // 293
        "USE", // 294
        "YOU ARE NOT POISONED.", // 295
        "THE POISON WAS CURED.", // 296
        "YOUR HP IS ALREADY FULL.", // 297
        "YOUR HP WAS RESTORED.", // 298
        "YOU ARE NOT PARALYZED.", // 299
        "THE PARALYSIS WAS CURED.", // 300
        "FORGET", // 301
        "YOU FORGOT", // 302
        "YOU DON'T KNOW ANY SPELLS.", // 303
        "YOU CAN'T USE THAT HERE.", // 304
        "YOU EQUIPPED THE", // 305
        "YOU TOOK IT OFF.", // 306
        "YOU CAN'T USE THAT WITH A MONSTER NEARBY.", // 307
        "TRAVEL TO", // 308
        "YOU ARE NOT BURNED.", // 309
        "THE BURN WAS HEALED.", // 310
        "YOU GAINED A SKILL POINT.", // 311
        "YOU ARE NOT FROZEN.", // 312
        "YOU THAWED OUT.", // 313
        "YOUR FIGHTING STYLE HAS CHANGED.", // 314
        "OBTAINED!", // 315
        "", // 316
        "YOU HAVE NOTHING TO OFFER.", // 317
        "IS ALWAYS WELCOME AT MY FORGE.", // 318
        "FORGE THESE TWO?", // 319
        "", // 320
        "COME BACK WHEN YOU ARE READY.", // 321
        "YOU CAN'T CARRY ANY MORE.", // 322
        "HERE IS YOUR NEW", // 323
        "I CAN'T FORGE ANYTHING FROM THOSE.", // 324
        "A", // 325
        "AN", // 326
        "APPEARS.", // 327
        "IS OUT.", // 328
        "YOU FOUND", // 329
        "YOU CAN'T ESCAPE!", // 330
        "YOU GOT AWAY SAFELY.", // 331
        "YOU COULDN'T GET AWAY.", // 332
        "TAKES", // 333
        "DAMAGE.", // 334
        "DEFENDS.", // 335
        "ATTACKS.", // 336
        "MISSED.", // 337
        "DOES NOT HAVE ENOUGH MP.", // 338
        "USED", // 339
        "IS CHARGING.", // 340
        "AVOIDED THE ATTACK.", // 341
        "HIT", // 342
        "TIMES!", // 343
        "RESTORED", // 344
        "HP.", // 345
        "ABSORBED HP.", // 346
        "BUT IT FAILED.", // 347
        "IS CONFUSED.", // 348
        "WITHDREW", // 349
        "MP.", // 350
        "FELL ASLEEP.", // 351
        "WAS BURNED.", // 352
        "WAS FROZEN.", // 353
        "IS PARALYZED.", // 354
        "WAS POISONED.", // 355
        "RESISTED.", // 356
        "'S", // 357
        "ROSE.", // 358
        "FELL.", // 359
        "RESTORED MP.", // 360
        "COUNTERS.", // 361
        "COMBO", // 362
        "HITS!", // 363
        "THE ATTACK PIERCES.", // 364
        "IS BLEEDING.", // 365
        "IS KNOCKED OUT.", // 366
        "IS CAUGHT BY SURPRISE.", // 367
        "IS FAST ASLEEP.", // 368
        "IS FROZEN SOLID.", // 369
        "IS PARALYZED. IT CAN'T MOVE.", // 370
        "HURT ITSELF IN ITS CONFUSION.", // 371
        "IS HURT BY ITS BURN.", // 372
        "IS HURT BY POISON.", // 373
        "WOKE UP.", // 374
        "THAWED OUT.", // 375
        "CAN MOVE AGAIN.", // 376
        "IS NO LONGER CONFUSED.", // 377
        "RESTORED HP AND MP.", // 378
        "DROPPED", // 379
        "BUT YOUR SPELL SLOTS ARE FULL.", // 380
        "LEARNED", // 381
        "", // 382
        "", // 383
        "", // 384
        "", // 385
        "", // 386
        "", // 387
        "", // 388
        "", // 389
        "", // 390
        "", // 391
        "", // 392
        "", // 393
        "", // 394
        "", // 395
        "", // 396
        "", // 397
        "", // 398
        "", // 399
        "", // 400
        "", // 401
        "", // 402
        "", // 403
        "", // 404
        "", // 405
        "", // 406
        "", // 407
        "", // 408
        "", // 409
        "", // 410
        "RETURN TO THE TITLE?", // 411
        "QUIT THE GAME?", // 412
        "A NEW JOURNEY IS ABOUT TO BEGIN.", // 413
        "GOOD LUCK.", // 414
        "YOU WAKE UP IN THE WOODS.", // 415
        "THE DOOR IS LOCKED.", // 416
        "A SHELF FULL OF OLD BOOKS.", // 417
        "A WELL. THE WATER IS COLD AND CLEAR.", // 418
        "THE BARREL IS EMPTY.", // 419
        "FRESH BREAD IS COOLING HERE.", // 420
        "A POT OF STEW IS BOILING.", // 421
        "THE FLOWERS SMELL NICE.", // 422
        "YOUR BAG IS FULL.", // 423
        "WANT SOMETHING TO EAT?", // 424
        "OKAY. COME BACK IF YOU GET HUNGRY.", // 425
        "YOU FEEL RESTED.", // 426
        "AN ORB SHINES IN THE STATUE.", // 427
        "THE STATUE ALREADY HOLDS AN ORB.", // 428
        "YOU HEAR A CLICK SOMEWHERE.", // 429
        "WHO IS THERE?", // 430
        "YOU SHOULDN'T BE HERE.", // 431
        "SO YOU MUST BE", // 432
        "THE FIRE IS LIT.", // 433
        "... IS THAT REALLY YOU?", // 434
        "LEAVE ME ALONE.", // 435
        "I SAID LEAVE ME ALONE!", // 436
        "YOU WON'T GET PAST ME!", // 437
        "IMPOSSIBLE... I LOST.", // 438
        "A GBLN! HELP!", // 439
        "HELLO THERE.", // 440
        "A GBLN? STAY BACK!", // 441
        "GBLNS ARE NOT WELCOME HERE!", // 442
        "BE CAREFUL OUT THERE.", // 443
        "YOU BEAT ME...", // 444
        "NEXT TIME", // 445
        "I WILL BE WAITING FOR YOU.", // 446
        "DON'T KEEP ME WAITING.", // 447
        "", // 448
        "YOU DEFEATED YOUR RIVAL. IT IS TIME TO GO.", // 449
        "THE PORTAL IS OPEN. GO ON.", // 450
        "THIS PORTAL LEADS BACK TO THE WOODS.", // 451
        "ARE YOU READY TO GO?", // 452
        "THEN FINISH WHAT YOU STARTED.", // 453
        "GBLN! OUT OF MY WAY!", // 454
        "WHAT IS A GBLN DOING HERE?", // 455
        "GO BACK TO YOUR TOWER, GBLN.", // 456
        "THE ROAD AHEAD IS LONG.", // 457
        "THINGS ARE BETTER NOW. THANK YOU.", // 458
        "THESE ARE TROUBLED TIMES.", // 459
        "I FEEL SAFE AGAIN.", // 460
        "I DON'T LIKE IT OUT HERE.", // 461
        "I KNOW IT IS YOU,", // 462
        "EVEN A GBLN IS WELCOME HERE.", // 463
        "SO YOU HAVE COME THIS FAR.", // 464
        "WELL FOUGHT.", // 465
        "YOU AGAIN? THIS TIME I WON'T LOSE!", // 466
        "HOW CAN THIS BE...", // 467
        "YOU FOUND MY HIDING PLACE.", // 468
        "I WON'T BOTHER YOU AGAIN.", // 469
        "YOU SHALL NOT ENTER THE CHURCH.", // 470
        "PREPARE YOURSELF!", // 471
        "GO. THE CHURCH IS OPEN TO YOU.", // 472
        "A SUPPLY CRATE. SOMETHING MOVES INSIDE.", // 473
        "A MONSTER JUMPED OUT OF THE CRATE!", // 474
        "A BRIGHT LIGHT FILLS THE ROOM.", // 475
        "WILL YOU GO ON?", // 476
        "THEN REST NOW.", // 477
        "THEN WAKE UP,", // 478
        "YOU ARE AWAKE! I WAS WORRIED.", // 479
        "YOUR PROGRESS HAS BEEN SAVED.", // 480
        "YOUR JOURNEY BEGINS ANEW.", // 481
        "GAINED", // 482
        "EXP.", // 483
        "LEVEL UP!", // 484
        "IS NOW LEVEL", // 485
        "TOWN", // 486
        "FOREST", // 487
        "CAMP", // 488
        "CAVE", // 489
        "", // 490
        "GBLN TOWER", // 491
        "KEEP OUT!", // 492
        "TARTARUS GATES", // 493
        "CONTINUE", // 494
        "NEW GAME", // 495
        "OPTIONS", // 496
        "", // 497
        "MUSIC", // 498
        "SOUND", // 499
        "FULLSCREEN", // 500
        "SCREEN SIZE", // 501
        "TEXT SPEED", // 502
        "ANIMATIONS", // 503
        "LANGUAGE", // 504
        "ENGLISH", // 505
        "ON", // 506
        "OFF", // 507
        "SLOW", // 508
        "FAST", // 509
        "NORMAL", // 510
        "CANCEL", // 511
        "ACCEPT", // 512
        "WHAT IS YOUR NAME?", // 513
        "DEL", // 514
        "OK", // 515
        "CHOOSE YOUR CLASS", // 516
        "FIGHTER", // 517
        "MAGE", // 518
        "WHAT IS YOUR RIVAL'S NAME?", // 519
        "BUY", // 520
        "SELL", // 521
        "EXIT", // 522
        "FORGE", // 523
        "CREATED BY", // 524
        "SPECIAL THANKS", // 525
        "THANK YOU FOR PLAYING!", // 526
        "TO BE CONTINUED...", // 527
        "THE END", // 528
        "GOLD", // 529
        "NEW POWER OBTAINED!", // 530
        "", // 531
        "THERE IS NO ROOM IN YOUR", // 532
        "BAG.", // 533
        "AH,", // 534
        "WELCOME! TAKE A LOOK AT MY WARES.", // 535
        "IS BACK! TAKE A LOOK.", // 536
        "WELCOME TO MY SHOP.", // 537
        "FOR", // 538
        "G?", // 539
        "BUY", // 540
        "FOR", // 541
        "G?", // 542
        "YOU CAN'T AFFORD THAT.", // 543
        "YOU DON'T HAVE ENOUGH GOLD.", // 544
        "ALL RIGHT.", // 545
        "MAYBE NEXT TIME.", // 546
        "YOUR BAG IS FULL.", // 547
        "THANKS!", // 548
        "THANK YOU FOR YOUR PURCHASE.", // 549
        "SELL IT FOR", // 550
        "THANK YOU. PLEASURE DOING BUSINESS.", // 551
        "COME AGAIN!", // 552
        "TAKE CARE,", // 553
        ", WELCOME BACK.", // 554
        "REST HERE AS LONG AS YOU NEED.", // 555
        "THE PORTALS WILL TAKE YOU WHERE YOU NEED TO GO.", // 556
        "EVEN AS A GBLN, YOU ARE WELCOME HERE.", // 557
        " WILL BE DIFFERENT!", // 558
        "FULLY HEALED!", // 559
        "YOU ARE FREE TO GO.", // 560
        "YES", // 561
        "NO", // 562
        "", // 563
        "", // 564
        "", // 565
        "", // 566
        "", // 567
        "", // 568
        "", // 569
        "", // 570
        "", // 571
        "", // 572
        "", // 573
        "", // 574
        "", // 575
        "", // 576
        "WELCOME!", // 577
        "", // 578
        "WEST PATH", // 579
        "NORTH PATH", // 580
        "BEWARE OF", // 581
        "FALLING ROCKS", // 582
        "HERE LIE THE", // 583
        "HEROES OF", // 584
        "OLD", // 585
        "ONLY THE WORTHY", // 586
        "MAY PASS", // 587
        "NO ENTRY", // 588
        "PRESS START", // 589
        "SPELLS", // 590
        "QUIT", // 591
        "KEY ITEMS", // 592
        "CRAFTING", // 593
        "WEAPONS", // 594
        "BODY", // 595
        "PRIMARY", // 596
        "SECONDARY", // 597
        "BOOTS", // 598
        "SKILL TREE", // 599
        "TRAVEL TO:", // 600
        "FIGHT", // 601
        "ATTACK", // 602
        "RUN", // 603
        "IT WON'T BUDGE.", // 604
        "NO GBLNS ALLOWED!", // 605
        "THE SHOP IS CLOSED.", // 606
        "GBLNS CAN'T COME IN HERE!", // 607
        "LEAVE THE SHIP?", // 608
        "", // 609
        "", // 610
        "", // 611
        "", // 612
        "", // 613
        "", // 614
        "", // 615
        "A MONSTER IS NEARBY! BE CAREFUL." // 616
    };

    // Spanish. Name parts are in the order the name is read: Item.getName joins its two keys first part then
    // second, so key 207 is the noun of "WOODEN STAFF" and 206 its adjective.
    private string[] SPA = new string[617]
    {
        "HACE MUCHO, DOS PUEBLOS COMPARTIAN ESTA TIERRA.", // 0
        "LOS GOLDWOOD VIVIAN BAJO EL SOL.", // 1
        "LOS DARKWOOD VIVIAN EN LAS SOMBRAS.", // 2
        "NUESTRO TRABAJO AQUI HA TERMINADO.", // 3
        "ES HORA DE IRNOS.", // 4
        "ADIOS, AMIGO.", // 5
        "BORRAR LOS DATOS?", // 6
        "TODOS LOS DATOS FUERON BORRADOS.", // 7
        "COLOCASTE EL ORBE RELIQUIA EN LA ESTATUA.", // 8
        "A LA ESTATUA LE FALTA SU ORBE.", // 9
        "LOS TIEMPOS SON DUROS. NO ME QUEDA NADA.", // 10
        "ALGO SE MUEVE MAS ADELANTE.", // 11
        "ALTO! NADIE PASA SIN PELEAR!", // 12
        "PELEAS BIEN.", // 13
        "TOMA ESTO. TE LO HAS GANADO.", // 14
        "EL COLGANTE GOBLIN TE CONVIERTE EN GBLN. USALO DESDE EL MENU DE OBJETOS.", // 15
        "EL COLGANTE ES TUYO. USALO BIEN.", // 16
        "LISTO PARA PELEAR?", // 17
        "ENTONCES VEN!", // 18
        "QUE PENA. ALLA VOY!", // 19
        "GANASTE. EL CAMINO ESTA ABIERTO.", // 20
        "NO PASO NADA.", // 21
        "LLEGASTE HASTA AQUI. TOMA ESTA LLAVE.", // 22
        "ABRE LOS PISOS SUPERIORES DE LA TORRE.", // 23
        "BIENVENIDO A NUESTRO PUEBLO, VIAJERO.", // 24
        "GUAU! GUAU!", // 25
        "LOS GOLDWOOD AMAMOS LOS DIAS TRANQUILOS.", // 26
        "LA BRISA DEL MAR ESTA AGRADABLE HOY.", // 27
        "LOS DARKWOOD NO NOS METEMOS CON NADIE.", // 28
        "VINE AQUI A DESCANSAR UN RATO.", // 29
        "LA LLAVE DE LA TORRE... ME LA QUEDO.", // 30
        ". . .", // 31
        "ADELANTE. EL CAMINO ESTA ABIERTO.", // 32
        "NADIE PASA SIN LA LLAVE DE LA TORRE.", // 33
        "HOLA. AQUI HAY PAZ.", // 34
        "ESTAS HERIDO? DEJAME AYUDARTE.", // 35
        "QUEDATE QUIETO.", // 36
        "LISTO. ESTAS COMO NUEVO.", // 37
        "OH, UN VISITANTE.", // 38
        "MUY BIEN. VUELVE MAS TARDE.", // 39
        "DESCANSA BIEN, VIAJERO.", // 40
        "BIENVENIDO A LA POSADA.", // 41
        "VUELVE CUANDO QUIERAS.", // 42
        "BIENVENIDO. ESTAS EN TU CASA.", // 43
        "EL MAR HA ESTADO AGITADO.", // 44
        "ME GUSTA MIRAR LAS OLAS.", // 45
        "QUE LA LUZ TE GUIE.", // 46
        "TOMA ESTA PIEDRA, HIJO.", // 47
        "TE PERMITE OLVIDAR UN HECHIZO QUE YA NO NECESITES.", // 48
        "TU", // 49
        "AHORA ES NIVEL", // 50
        "", // 51
        "DESCANSA EN PAZ.", // 52
        "", // 53
        "", // 54
        "CUANTOS NOMBRES EN ESTAS LAPIDAS.", // 55
        "QUIERES COMPRAR ALGO?", // 56
        "", // 57
        "", // 58
        "", // 59
        "HAY MONSTRUOS POR AQUI. TEN CUIDADO.", // 60
        "EL AIRE SE SIENTE PESADO AQUI.", // 61
        "ESPERA!", // 62
        "MUESTRAME LO QUE SABES HACER!", // 63
        "NOS VEMOS.", // 64
        "UN GBLN! ALEJATE DE MI!", // 65
        "NO ME MOLESTES.", // 66
        "QUE BUENO VERTE DE NUEVO.", // 67
        "UN GBLN EN EL PUEBLO? VETE!", // 68
        "LOS CAMPOS NECESITAN LLUVIA.", // 69
        "", // 70
        "LO HICISTE BIEN. TOMA ESTO.", // 71
        "TOCALA Y TE LLEVARA A CASA.", // 72
        "LA FLAUTA SIEMPRE TE LLEVARA A CASA.", // 73
        "NO HAY CUARTOS PARA GBLNS!", // 74
        "FUERA DE AQUI, GBLN!", // 75
        "TODO EL PUEBLO HABLA DE TI.", // 76
        "GRACIAS POR TODO LO QUE HICISTE.", // 77
        "UN GBLN? NO ATENDEMOS A LOS DE TU ESPECIE.", // 78
        "AY! UN GBLN!", // 79
        "FUERA, GBLN!", // 80
        "BIENVENIDO, VIAJERO.", // 81
        "LAS CAMAS AQUI SON MUY SUAVES.", // 82
        "SOLO ESTOY DE PASO.", // 83
        "ERES UN HEROE PARA TODOS.", // 84
        "EL MAR ESTA EN CALMA OTRA VEZ. GRACIAS.", // 85
        "AHORA PUEDO MIRAR LAS OLAS EN PAZ.", // 86
        "HASTA LOS MUERTOS TEMEN A UN GBLN.", // 87
        "MAMA! HAY UN GBLN AQUI!", // 88
        "USASTE LA LLAVE DEL CAPITAN.", // 89
        "ESTA CERRADO CON LLAVE.", // 90
        "GRACIAS POR SALVARME.", // 91
        "POR FAVOR, SACAME DE AQUI!", // 92
        "ME AYUDARAS?", // 93
        "POR FAVOR... NO TENGO A NADIE MAS.", // 94
        "GRACIAS! TE ESPERARE.", // 95
        "NECESITARAS ESTA LLAVE.", // 96
        "EL CAMAROTE DEL CAPITAN ESTA BAJO CUBIERTA.", // 97
        "QUIEN ANDA AHI?", // 98
        "BIEN. TOMA LA LLAVE Y VETE.", // 99
        "NO TENGO NADA MAS PARA TI.", // 100
        "EL BARCO ESTA LISTO PARA ZARPAR.", // 101
        "EL SUELO ESTA TEMBLANDO...", // 102
        "NUESTRA CARAVANA VIAJA POR TODAS PARTES.", // 103
        "LOS CAMINOS SON PELIGROSOS HOY EN DIA.", // 104
        "PARTIMOS AL AMANECER.", // 105
        "ME DUELEN LOS PIES DE TANTO CAMINAR.", // 106
        "COMBO", // 107
        "SANGRADO", // 108
        "FURIA", // 109
        "REMATE", // 110
        "PERFORAR", // 111
        "BOTIN", // 112
        "ENFOQUE", // 113
        "TRANSMUTAR", // 114
        "MEMORIA", // 115
        "MAESTRIA", // 116
        "GUARDIA", // 117
        "ROBUSTO", // 118
        "ALERTA", // 119
        "FIRMEZA", // 120
        "ESPINAS", // 121
        "AMPARO", // 122
        "VOLUNTAD", // 123
        "MALEFICIO", // 124
        "ABSORBER", // 125
        "RENOVAR", // 126
        "ESCAPE", // 127
        "EMBOSCADA", // 128
        "EVASION", // 129
        "AGILIDAD", // 130
        "CONTRA", // 131
        "RAYO HIELO", // 132
        "LANZA UNA LANZA DE HIELO A UN RIVAL. PUEDE CONGELAR.", // 133
        "GOLPE VACIO", // 134
        "GOLPEA A UN RIVAL CON MAGIA OSCURA. ALTO CRITICO.", // 135
        "ALUD", // 136
        "LANZA UNA OLA DE LODO. PUEDE RALENTIZAR.", // 137
        "INCINERAR", // 138
        "PODEROSA MAGIA DE FUEGO. PUEDE QUEMAR.", // 139
        "COLMILLO", // 140
        "MUERDE A UN RIVAL Y LO HIERE.", // 141
        "GARRA TRUENO", // 142
        "ARANA A UN RIVAL CON MAGIA DE AIRE.", // 143
        "GARRA HIELO", // 144
        "ARANA A UN RIVAL CON MAGIA DE AGUA.", // 145
        "CANTO HADES", // 146
        "CANTA UNA CANCION OSCURA QUE DUERME AL RIVAL.", // 147
        "PRENDER", // 148
        "PRENDE FUEGO A UN RIVAL.", // 149
        "TRUCO GEMA", // 150
        "USA GEMAS PARA DESLUMBRAR AL RIVAL. PUEDE CONFUNDIR.", // 151
        "ENCERRAR", // 152
        "ENCIERRA A UN RIVAL EN SU LUGAR.", // 153
        "VENENO", // 154
        "INYECTA AL RIVAL UN VENENO PODEROSO.", // 155
        "CRECER", // 156
        "CRECE DE TAMANO. SUBE ATT Y DEF.", // 157
        "REDUCIR", // 158
        "ENCOGE A UN RIVAL. BAJA ATT Y DEF.", // 159
        "ACECHAR", // 160
        "HACE MUECAS PARA ASUSTAR AL RIVAL. PUEDE ATORMENTAR.", // 161
        "PIEL PIEDRA", // 162
        "CONVIERTE LA PIEL EN PIEDRA. SUBE DEF.", // 163
        "BARRERA", // 164
        "CREA UNA ESFERA DE AGUA. SUBE S.DEF.", // 165
        "RELAMPAGO", // 166
        "PODEROSA MAGIA DE AIRE. PUEDE PARALIZAR.", // 167
        "FRENESI", // 168
        "ATACA A UN RIVAL VARIAS VECES.", // 169
        "BESO HADA", // 170
        "ENCANTA A UN RIVAL CON UN BESO. PUEDE HECHIZAR.", // 171
        "ESTAMPIDA", // 172
        "CAUSA UNA ESTAMPIDA DE MONSTRUOS.", // 173
        "DRENAR VIDA", // 174
        "MUERDE A UN RIVAL PARA ABSORBER HP.", // 175
        "FARO", // 176
        "USA MAGIA PARA EMITIR DESTELLOS DE LUZ.", // 177
        "TORMENTA ROCA", // 178
        "HACE CAER UNA VIOLENTA LLUVIA DE ROCAS DEL CIELO. NECESITA CARGAR.", // 179
        "CURAR", // 180
        "UN HECHIZO QUE CURA HERIDAS. RECUPERA 40 HP.", // 181
        "RUGIDO", // 182
        "UN GRITO FUERTE QUE HACE BAJAR LA DEF DEL RIVAL.", // 183
        "CANALIZAR", // 184
        "EXTRAE MANA DE UN OPONENTE.", // 185
        "FLECHA PLATA", // 186
        "DISPARA UNA FLECHA DE PLATA QUE PUEDE PARALIZAR.", // 187
        "CELERIDAD", // 188
        "AUMENTA TU EVASION.", // 189
        "TIRO LODO", // 190
        "LANZA LODO A LA CARA DEL RIVAL.", // 191
        "IZAR", // 192
        "LEVANTATE PARA LA VICTORIA. SUBE S.ATT.", // 193
        "AGUA SENTINA", // 194
        "CUBRE AL RIVAL DE AGUA SUCIA. PUEDE ENVENENAR.", // 195
        "ESPADA AGUA", // 196
        "ATACA A UN RIVAL CON UNA ESPADA DE MANA PURO.", // 197
        "RUEDA FUEGO", // 198
        "UN CIRCULO DE LLAMAS RODEA AL RIVAL.", // 199
        "COMBUSTIBLE", // 200
        "QUEMA MANA PARA SUBIR ATT.", // 201
        "JUICIO", // 202
        "UN ATAQUE QUE QUITA 2/3 DEL MAX HP DEL RIVAL.", // 203
        "EXTINGUIR", // 204
        "SOFOCA EL ESPIRITU DEL RIVAL. BAJA MUCHO S.DEF.", // 205
        "DE MADERA", // 206
        "BASTON", // 207
        "CUERO", // 208
        "ESCUDO", // 209
        "PECTORAL", // 210
        "GREBAS", // 211
        "CON PUAS", // 212
        "", // 213
        "MAGIA", // 214
        "", // 215
        "LANZA", // 216
        "VARA", // 217
        "DAGA", // 218
        "GRAN", // 219
        "ESPADA", // 220
        "TRIANGULAR", // 221
        "MURALLA", // 222
        "BERSERKER", // 223
        "HACHA", // 224
        "ACOLCHADO", // 225
        "CHALECO", // 226
        "AMULETO", // 227
        "TORMENTA", // 228
        "BOTAS", // 229
        "DE GUERRA", // 230
        "COLLAR", // 231
        "CORAZON", // 232
        "ARMADURA", // 233
        "CORTA", // 234
        "ANTIDOTO", // 235
        "PEQUENA", // 236
        "POCION", // 237
        "METEORITO", // 238
        "DEL TARTARO", // 239
        "LLAVE", // 240
        "PARALISIS", // 241
        "CURA", // 242
        "MADERA", // 243
        "DE HIERRO", // 244
        "MINERAL", // 245
        "CUERDA", // 246
        "BARRA DE HIERRO", // 247
        "RELIQUIA", // 248
        "ORBE", // 249
        "DE LA TORRE", // 250
        "MEMORIA", // 251
        "PIEDRA", // 252
        "COLGANTE", // 253
        "GOBLIN", // 254
        "CICLON", // 255
        "ANILLO", // 256
        "DE CARONTE", // 257
        "FLAUTA", // 258
        "MEDIANA", // 259
        "DEL CAPITAN", // 260
        "GANCHO", // 261
        "MARINO", // 262
        "DEL REY", // 263
        "FLAUTA", // 264
        "QUEMADURA", // 265
        "DE HABILIDAD", // 266
        "LINTERNA", // 267
        "CONGELACION", // 268
        "COMIDA", // 269
        "RICA", // 270
        "DE CLASE", // 271
        "UNA CERVEZA FUERTE QUE CURA EL VENENO.", // 272
        "UNA MEZCLA DE HIERBAS QUE CURA 30 HP.", // 273
        "MATERIAL PARA MEJORAR ARMAS.", // 274
        "LLAVE DE LOS PISOS SUPERIORES DE LA TORRE GBLN.", // 275
        "UNA MEDICINA QUE CURA LA PARALISIS.", // 276
        "UN ORBE QUE ABRE LAS PUERTAS DEL TARTARO.", // 277
        "LLAVE DE LOS PISOS SUPERIORES DE LA TORRE GBLN.", // 278
        "UNA PIEDRA RARA QUE TE PERMITE OLVIDAR HECHIZOS.", // 279
        "UN COLGANTE MAGICO QUE CONVIERTE A QUIEN LO LLEVA EN GBLN.", // 280
        "UN ARTEFACTO CON UNA INCREIBLE CANTIDAD DE MAGIA DE AIRE.", // 281
        "UNA FLAUTA MAGICA QUE LLEVA A LUGARES CONOCIDOS.", // 282
        "UNA MEZCLA DE HIERBAS QUE CURA 75 HP.", // 283
        "UNA LLAVE QUE ABRE EL CAMAROTE DEL CAPITAN.", // 284
        "UN APARATO PARA ENGANCHARTE A OBJETOS.", // 285
        "UNA FLAUTA MAGICA QUE TE LLEVA A CASA.", // 286
        "UNA CREMA QUE CURA QUEMADURAS.", // 287
        "UNA POCION RARA. GUARDA EL SABER DE ANTIGUOS GUERREROS.", // 288
        "REVELA Y ENCIENDE OBJETOS.", // 289
        "UN TE CALIENTE.", // 290
        "NADA SABE MEJOR. RECUPERA 15 HP Y MP.", // 291
        "UNA POCION RARA QUE CAMBIA TU ESTILO DE LUCHA.", // 292
        "TIRAR", // 293
        "USAR", // 294
        "NO ESTAS ENVENENADO.", // 295
        "EL VENENO FUE CURADO.", // 296
        "TU HP YA ESTA AL MAXIMO.", // 297
        "TU HP FUE RECUPERADO.", // 298
        "NO ESTAS PARALIZADO.", // 299
        "LA PARALISIS FUE CURADA.", // 300
        "OLVIDAR", // 301
        "OLVIDASTE", // 302
        "NO CONOCES NINGUN HECHIZO.", // 303
        "NO PUEDES USAR ESO AQUI.", // 304
        "TE EQUIPASTE:", // 305
        "TE LO QUITASTE.", // 306
        "NO PUEDES USAR ESO CON UN MONSTRUO CERCA.", // 307
        "VIAJAR A", // 308
        "NO ESTAS QUEMADO.", // 309
        "LA QUEMADURA FUE CURADA.", // 310
        "GANASTE UN PUNTO DE HABILIDAD.", // 311
        "NO ESTAS CONGELADO.", // 312
        "TE DESCONGELASTE.", // 313
        "TU ESTILO DE LUCHA HA CAMBIADO.", // 314
        "OBTENIDO!", // 315
        "", // 316
        "NO TIENES NADA QUE OFRECER.", // 317
        "SIEMPRE ES BIENVENIDO EN MI FRAGUA.", // 318
        "FORJAR ESTOS DOS?", // 319
        "", // 320
        "VUELVE CUANDO ESTES LISTO.", // 321
        "NO PUEDES LLEVAR NADA MAS.", // 322
        "AQUI TIENES:", // 323
        "NO PUEDO FORJAR NADA CON ESO.", // 324
        "UN", // 325
        "UN", // 326
        "APARECE.", // 327
        "ESTA FUERA DE COMBATE.", // 328
        "ENCONTRASTE", // 329
        "NO PUEDES ESCAPAR!", // 330
        "ESCAPASTE SIN PROBLEMAS.", // 331
        "NO PUDISTE ESCAPAR.", // 332
        "RECIBE", // 333
        "DE DANO.", // 334
        "SE DEFIENDE.", // 335
        "ATACA.", // 336
        "FALLO.", // 337
        "NO TIENE SUFICIENTE MP.", // 338
        "USO", // 339
        "SE ESTA CARGANDO.", // 340
        "ESQUIVO EL ATAQUE.", // 341
        "GOLPEO", // 342
        "VECES!", // 343
        "RECUPERO", // 344
        "HP.", // 345
        "ABSORBIO HP.", // 346
        "PERO FALLO.", // 347
        "ESTA CONFUNDIDO.", // 348
        "EXTRAJO", // 349
        "MP.", // 350
        "SE QUEDO DORMIDO.", // 351
        "FUE QUEMADO.", // 352
        "FUE CONGELADO.", // 353
        "ESTA PARALIZADO.", // 354
        "FUE ENVENENADO.", // 355
        "RESISTIO.", // 356
        ":", // 357
        "SUBIO.", // 358
        "BAJO.", // 359
        "RECUPERO MP.", // 360
        "CONTRAATACA.", // 361
        "COMBO", // 362
        "GOLPES!", // 363
        "EL ATAQUE PERFORA.", // 364
        "ESTA SANGRANDO.", // 365
        "QUEDO NOQUEADO.", // 366
        "ES TOMADO POR SORPRESA.", // 367
        "ESTA PROFUNDAMENTE DORMIDO.", // 368
        "ESTA CONGELADO POR COMPLETO.", // 369
        "ESTA PARALIZADO. NO PUEDE MOVERSE.", // 370
        "SE HIRIO EN SU CONFUSION.", // 371
        "SUFRE POR SU QUEMADURA.", // 372
        "SUFRE POR EL VENENO.", // 373
        "SE DESPERTO.", // 374
        "SE DESCONGELO.", // 375
        "PUEDE MOVERSE DE NUEVO.", // 376
        "YA NO ESTA CONFUNDIDO.", // 377
        "RECUPERO HP Y MP.", // 378
        "SOLTO", // 379
        "PERO TUS HUECOS DE HECHIZO ESTAN LLENOS.", // 380
        "APRENDIO", // 381
        "", // 382
        "", // 383
        "", // 384
        "", // 385
        "", // 386
        "", // 387
        "", // 388
        "", // 389
        "", // 390
        "", // 391
        "", // 392
        "", // 393
        "", // 394
        "", // 395
        "", // 396
        "", // 397
        "", // 398
        "", // 399
        "", // 400
        "", // 401
        "", // 402
        "", // 403
        "", // 404
        "", // 405
        "", // 406
        "", // 407
        "", // 408
        "", // 409
        "", // 410
        "VOLVER AL TITULO?", // 411
        "SALIR DEL JUEGO?", // 412
        "UN NUEVO VIAJE ESTA POR COMENZAR.", // 413
        "BUENA SUERTE.", // 414
        "DESPIERTAS EN EL BOSQUE.", // 415
        "LA PUERTA ESTA CERRADA.", // 416
        "UN ESTANTE LLENO DE LIBROS VIEJOS.", // 417
        "UN POZO. EL AGUA ESTA FRIA Y CLARA.", // 418
        "EL BARRIL ESTA VACIO.", // 419
        "AQUI SE ENFRIA PAN RECIEN HECHO.", // 420
        "UNA OLLA DE GUISO ESTA HIRVIENDO.", // 421
        "LAS FLORES HUELEN BIEN.", // 422
        "TU BOLSA ESTA LLENA.", // 423
        "QUIERES COMER ALGO?", // 424
        "BUENO. VUELVE SI TIENES HAMBRE.", // 425
        "DESCANSASTE.", // 426
        "UN ORBE BRILLA EN LA ESTATUA.", // 427
        "LA ESTATUA YA TIENE UN ORBE.", // 428
        "OYES UN CLIC EN ALGUN LUGAR.", // 429
        "QUIEN ANDA AHI?", // 430
        "NO DEBERIAS ESTAR AQUI.", // 431
        "ASI QUE TU ERES", // 432
        "EL FUEGO ESTA ENCENDIDO.", // 433
        "... DE VERDAD ERES TU?", // 434
        "DEJAME EN PAZ.", // 435
        "DIJE QUE ME DEJES EN PAZ!", // 436
        "NO PASARAS!", // 437
        "IMPOSIBLE... PERDI.", // 438
        "UN GBLN! AYUDA!", // 439
        "HOLA.", // 440
        "UN GBLN? ATRAS!", // 441
        "LOS GBLNS NO SON BIENVENIDOS AQUI!", // 442
        "TEN CUIDADO AHI AFUERA.", // 443
        "ME VENCISTE...", // 444
        "LA PROXIMA VEZ", // 445
        "TE ESTARE ESPERANDO.", // 446
        "NO ME HAGAS ESPERAR.", // 447
        "", // 448
        "DERROTASTE A TU RIVAL. ES HORA DE IRSE.", // 449
        "EL PORTAL ESTA ABIERTO. ADELANTE.", // 450
        "ESTE PORTAL LLEVA DE VUELTA AL BOSQUE.", // 451
        "ESTAS LISTO PARA IRTE?", // 452
        "ENTONCES TERMINA LO QUE EMPEZASTE.", // 453
        "GBLN! FUERA DE MI CAMINO!", // 454
        "QUE HACE UN GBLN AQUI?", // 455
        "VUELVE A TU TORRE, GBLN.", // 456
        "EL CAMINO ES LARGO.", // 457
        "LAS COSAS VAN MEJOR AHORA. GRACIAS.", // 458
        "SON TIEMPOS DIFICILES.", // 459
        "ME SIENTO SEGURO OTRA VEZ.", // 460
        "NO ME GUSTA ESTAR AQUI AFUERA.", // 461
        "SE QUE ERES TU,", // 462
        "HASTA UN GBLN ES BIENVENIDO AQUI.", // 463
        "ASI QUE LLEGASTE HASTA AQUI.", // 464
        "BIEN LUCHADO.", // 465
        "TU OTRA VEZ? ESTA VEZ NO PERDERE!", // 466
        "COMO ES POSIBLE...", // 467
        "ENCONTRASTE MI ESCONDITE.", // 468
        "NO TE MOLESTARE MAS.", // 469
        "NO ENTRARAS EN LA IGLESIA.", // 470
        "PREPARATE!", // 471
        "VE. LA IGLESIA ESTA ABIERTA PARA TI.", // 472
        "UNA CAJA DE SUMINISTROS. ALGO SE MUEVE DENTRO.", // 473
        "UN MONSTRUO SALTO DE LA CAJA!", // 474
        "UNA LUZ BRILLANTE LLENA LA SALA.", // 475
        "SEGUIRAS ADELANTE?", // 476
        "ENTONCES DESCANSA.", // 477
        "ENTONCES DESPIERTA,", // 478
        "DESPERTASTE! ESTABA PREOCUPADO.", // 479
        "TU PROGRESO FUE GUARDADO.", // 480
        "TU VIAJE COMIENZA DE NUEVO.", // 481
        "GANO", // 482
        "EXP.", // 483
        "SUBIO DE NIVEL!", // 484
        "AHORA ES NIVEL", // 485
        "PUEBLO", // 486
        "BOSQUE", // 487
        "CAMPAMENTO", // 488
        "CUEVA", // 489
        "", // 490
        "TORRE GBLN", // 491
        "PROHIBIDO PASAR!", // 492
        "PUERTAS DEL TARTARO", // 493
        "CONTINUAR", // 494
        "NUEVA PARTIDA", // 495
        "OPCIONES", // 496
        "", // 497
        "MUSICA", // 498
        "SONIDO", // 499
        "PANTALLA", // 500
        "TAMANO", // 501
        "VELOCIDAD", // 502
        "ANIMACIONES", // 503
        "IDIOMA", // 504
        "ESPANOL", // 505
        "SI", // 506
        "NO", // 507
        "LENTA", // 508
        "RAPIDA", // 509
        "NORMAL", // 510
        "CANCELAR", // 511
        "ACEPTAR", // 512
        "COMO TE LLAMAS?", // 513
        "BORR", // 514
        "OK", // 515
        "ELIGE TU CLASE", // 516
        "GUERRERO", // 517
        "MAGO", // 518
        "COMO SE LLAMA TU RIVAL?", // 519
        "COMPRAR", // 520
        "VENDER", // 521
        "SALIR", // 522
        "FORJAR", // 523
        "CREADO POR", // 524
        "AGRADECIMIENTOS", // 525
        "GRACIAS POR JUGAR!", // 526
        "CONTINUARA...", // 527
        "FIN", // 528
        "ORO", // 529
        "NUEVO PODER OBTENIDO!", // 530
        "", // 531
        "NO HAY ESPACIO PARA MAS DE TIPO", // 532
        "EN TU BOLSA.", // 533
        "AH,", // 534
        "BIENVENIDO! MIRA MIS PRODUCTOS.", // 535
        "HA VUELTO! ECHA UN VISTAZO.", // 536
        "BIENVENIDO A MI TIENDA.", // 537
        "POR", // 538
        "G?", // 539
        "COMPRAR", // 540
        "POR", // 541
        "G?", // 542
        "NO TE ALCANZA.", // 543
        "NO TIENES SUFICIENTE ORO.", // 544
        "DE ACUERDO.", // 545
        "QUIZAS LA PROXIMA VEZ.", // 546
        "TU BOLSA ESTA LLENA.", // 547
        "GRACIAS!", // 548
        "GRACIAS POR TU COMPRA.", // 549
        "VENDERLO POR", // 550
        "GRACIAS. UN PLACER HACER NEGOCIOS.", // 551
        "VUELVE PRONTO!", // 552
        "CUIDATE,", // 553
        ", BIENVENIDO DE NUEVO.", // 554
        "DESCANSA AQUI CUANTO NECESITES.", // 555
        "LOS PORTALES TE LLEVARAN A DONDE NECESITES.", // 556
        "AUNQUE SEAS UN GBLN, ERES BIENVENIDO AQUI.", // 557
        " SERA DIFERENTE!", // 558
        "TOTALMENTE CURADO!", // 559
        "ERES LIBRE DE IRTE.", // 560
        "SI", // 561
        "NO", // 562
        "", // 563
        "", // 564
        "", // 565
        "", // 566
        "", // 567
        "", // 568
        "", // 569
        "", // 570
        "", // 571
        "", // 572
        "", // 573
        "", // 574
        "", // 575
        "", // 576
        "BIENVENIDO!", // 577
        "", // 578
        "SENDA OESTE", // 579
        "SENDA NORTE", // 580
        "CUIDADO CON", // 581
        "LAS ROCAS", // 582
        "AQUI YACEN LOS", // 583
        "HEROES DE", // 584
        "ANTANO", // 585
        "SOLO LOS DIGNOS", // 586
        "PUEDEN PASAR", // 587
        "PROHIBIDO PASAR", // 588
        "PULSA START", // 589
        "MAGIAS", // 590
        "SALIR", // 591
        "CLAVES", // 592
        "MATERIAL", // 593
        "ARMAS", // 594
        "CUERPO", // 595
        "PRIMARIA", // 596
        "SECUNDARIA", // 597
        "BOTAS", // 598
        "HABILIDADES", // 599
        "VIAJAR A:", // 600
        "LUCHAR", // 601
        "ATACAR", // 602
        "HUIR", // 603
        "NO SE MUEVE.", // 604
        "PROHIBIDO EL PASO A LOS GBLNS!", // 605
        "LA TIENDA ESTA CERRADA.", // 606
        "LOS GBLNS NO PUEDEN ENTRAR AQUI!", // 607
        "BAJAR DEL BARCO?", // 608
        "", // 609
        "", // 610
        "", // 611
        "", // 612
        "", // 613
        "", // 614
        "", // 615
        "HAY UN MONSTRUO CERCA! TEN CUIDADO." // 616
    };

    // Brazilian Portuguese, keyed as SPA.
    private string[] BRA = new string[617]
    {
        "HA MUITO TEMPO, DOIS POVOS DIVIDIAM ESTA TERRA.", // 0
        "OS GOLDWOOD VIVIAM SOB O SOL.", // 1
        "OS DARKWOOD VIVIAM NAS SOMBRAS.", // 2
        "NOSSO TRABALHO AQUI TERMINOU.", // 3
        "E HORA DE IRMOS.", // 4
        "ADEUS, AMIGO.", // 5
        "APAGAR OS DADOS?", // 6
        "TODOS OS DADOS FORAM APAGADOS.", // 7
        "VOCE COLOCOU O ORBE RELIQUIA NA ESTATUA.", // 8
        "FALTA O ORBE DA ESTATUA.", // 9
        "OS TEMPOS SAO DIFICEIS. NAO ME RESTA NADA.", // 10
        "ALGO SE MOVE LA NA FRENTE.", // 11
        "ALTO! NINGUEM PASSA SEM LUTAR!", // 12
        "VOCE LUTA BEM.", // 13
        "PEGUE ISTO. VOCE MERECEU.", // 14
        "O PINGENTE GOBLIN TRANSFORMA VOCE EM GBLN. USE-O NO MENU DE ITENS.", // 15
        "O PINGENTE E SEU AGORA. USE-O BEM.", // 16
        "ESTA PRONTO PARA LUTAR?", // 17
        "ENTAO VENHA!", // 18
        "QUE PENA. LA VOU EU!", // 19
        "VOCE VENCEU. O CAMINHO ESTA ABERTO.", // 20
        "NADA ACONTECEU.", // 21
        "VOCE CHEGOU ATE AQUI. PEGUE ESTA CHAVE.", // 22
        "ELA ABRE OS ANDARES SUPERIORES DA TORRE.", // 23
        "BEM-VINDO A NOSSA CIDADE, VIAJANTE.", // 24
        "AU! AU!", // 25
        "NOS, OS GOLDWOOD, AMAMOS UM DIA CALMO.", // 26
        "A BRISA DO MAR ESTA AGRADAVEL HOJE.", // 27
        "NOS, OS DARKWOOD, FICAMOS NA NOSSA.", // 28
        "VIM AQUI DESCANSAR UM POUCO.", // 29
        "A CHAVE DA TORRE... EU FICO COM ELA.", // 30
        ". . .", // 31
        "PODE IR. O CAMINHO ESTA ABERTO.", // 32
        "NINGUEM PASSA SEM A CHAVE DA TORRE.", // 33
        "OLA. AQUI E TRANQUILO.", // 34
        "VOCE ESTA FERIDO? DEIXE-ME AJUDAR.", // 35
        "FIQUE PARADO.", // 36
        "PRONTO. VOCE ESTA NOVO EM FOLHA.", // 37
        "OH, UM VISITANTE.", // 38
        "MUITO BEM. VOLTE MAIS TARDE.", // 39
        "DESCANSE BEM, VIAJANTE.", // 40
        "BEM-VINDO A POUSADA.", // 41
        "VOLTE QUANDO QUISER.", // 42
        "BEM-VINDO. FIQUE A VONTADE.", // 43
        "O MAR ANDA AGITADO.", // 44
        "EU GOSTO DE OLHAR AS ONDAS.", // 45
        "QUE A LUZ TE GUIE.", // 46
        "PEGUE ESTA PEDRA, FILHO.", // 47
        "ELA PERMITE ESQUECER UM FEITICO QUE NAO PRECISA MAIS.", // 48
        "SEU", // 49
        "AGORA E NIVEL", // 50
        "", // 51
        "DESCANSE EM PAZ.", // 52
        "", // 53
        "", // 54
        "QUANTOS NOMES NESTAS LAPIDES.", // 55
        "QUER COMPRAR ALGUMA COISA?", // 56
        "", // 57
        "", // 58
        "", // 59
        "HA MONSTROS POR AQUI. TOME CUIDADO.", // 60
        "O AR PARECE PESADO AQUI.", // 61
        "ESPERE!", // 62
        "MOSTRE DO QUE VOCE E CAPAZ!", // 63
        "ATE MAIS.", // 64
        "UM GBLN! FIQUE LONGE DE MIM!", // 65
        "NAO ME INCOMODE.", // 66
        "QUE BOM TE VER DE NOVO.", // 67
        "UM GBLN NA CIDADE? VA EMBORA!", // 68
        "OS CAMPOS PRECISAM DE CHUVA.", // 69
        "", // 70
        "VOCE SE SAIU BEM. PEGUE ISTO.", // 71
        "TOQUE-A E ELA TE LEVARA PARA CASA.", // 72
        "A FLAUTA SEMPRE TE LEVARA PARA CASA.", // 73
        "NAO HA QUARTOS PARA GBLNS!", // 74
        "FORA DAQUI, GBLN!", // 75
        "A CIDADE INTEIRA FALA DE VOCE.", // 76
        "OBRIGADO POR TUDO O QUE FEZ.", // 77
        "UM GBLN? NAO ATENDEMOS GENTE COMO VOCE.", // 78
        "AI! UM GBLN!", // 79
        "XO, GBLN!", // 80
        "BEM-VINDO, VIAJANTE.", // 81
        "AS CAMAS AQUI SAO MUITO MACIAS.", // 82
        "ESTOU SO DE PASSAGEM.", // 83
        "VOCE E UM HEROI PARA TODOS.", // 84
        "O MAR ESTA CALMO DE NOVO. OBRIGADO.", // 85
        "AGORA POSSO OLHAR AS ONDAS EM PAZ.", // 86
        "ATE OS MORTOS TEMEM UM GBLN.", // 87
        "MAE! TEM UM GBLN AQUI!", // 88
        "VOCE USOU A CHAVE DO CAPITAO.", // 89
        "ESTA TRANCADO.", // 90
        "OBRIGADO POR ME SALVAR.", // 91
        "POR FAVOR, ME TIRE DAQUI!", // 92
        "VOCE VAI ME AJUDAR?", // 93
        "POR FAVOR... NAO TENHO MAIS NINGUEM.", // 94
        "OBRIGADO! VOU ESPERAR POR VOCE.", // 95
        "VOCE VAI PRECISAR DESTA CHAVE.", // 96
        "A CABINE DO CAPITAO FICA ABAIXO DO CONVES.", // 97
        "QUEM ESTA AI?", // 98
        "TA BOM. PEGUE A CHAVE E VA EMBORA.", // 99
        "NAO TENHO MAIS NADA PARA VOCE.", // 100
        "O NAVIO ESTA PRONTO PARA ZARPAR.", // 101
        "O CHAO ESTA TREMENDO...", // 102
        "NOSSA CARAVANA VIAJA POR TODA PARTE.", // 103
        "AS ESTRADAS ANDAM PERIGOSAS.", // 104
        "PARTIMOS AO AMANHECER.", // 105
        "MEUS PES DOEM DE TANTO ANDAR.", // 106
        "COMBO", // 107
        "SANGRAR", // 108
        "FURIA", // 109
        "EXECUTAR", // 110
        "PERFURAR", // 111
        "SAQUE", // 112
        "FOCO", // 113
        "TRANSMUTAR", // 114
        "MEMORIA", // 115
        "MAESTRIA", // 116
        "GUARDA", // 117
        "ROBUSTO", // 118
        "ALERTA", // 119
        "FIRMEZA", // 120
        "ESPINHOS", // 121
        "AMPARO", // 122
        "VONTADE", // 123
        "MALDICAO", // 124
        "ABSORVER", // 125
        "RENOVAR", // 126
        "FUGA", // 127
        "EMBOSCADA", // 128
        "EVASAO", // 129
        "AGILIDADE", // 130
        "CONTRA", // 131
        "RAIO GELO", // 132
        "LANCA UMA LANCA DE GELO NO INIMIGO. PODE CONGELAR.", // 133
        "GOLPE VAZIO", // 134
        "GOLPEIA O INIMIGO COM MAGIA SOMBRIA. CRITICO ALTO.", // 135
        "LAMACAL", // 136
        "LANCA UMA ONDA DE LAMA. PODE DEIXAR LENTO.", // 137
        "INCINERAR", // 138
        "PODEROSA MAGIA DE FOGO. PODE QUEIMAR.", // 139
        "PRESA", // 140
        "MORDE O INIMIGO E O FERE.", // 141
        "GARRA TROVAO", // 142
        "ARRANHA O INIMIGO COM MAGIA DO AR.", // 143
        "GARRA GELO", // 144
        "ARRANHA O INIMIGO COM MAGIA DA AGUA.", // 145
        "CANTO HADES", // 146
        "CANTA UMA CANCAO SOMBRIA QUE FAZ O INIMIGO DORMIR.", // 147
        "ACENDER", // 148
        "POE FOGO NO INIMIGO.", // 149
        "TRUQUE GEMA", // 150
        "USA GEMAS PARA OFUSCAR O INIMIGO. PODE CONFUNDIR.", // 151
        "APRISIONAR", // 152
        "PRENDE O INIMIGO NO LUGAR.", // 153
        "VENENO", // 154
        "INJETA NO INIMIGO UM VENENO PODEROSO.", // 155
        "CRESCER", // 156
        "CRESCE DE TAMANHO. AUMENTA ATT E DEF.", // 157
        "REDUZIR", // 158
        "ENCOLHE O INIMIGO. DIMINUI ATT E DEF.", // 159
        "ASSOMBRAR", // 160
        "FAZ CARETAS PARA ASSUSTAR O INIMIGO. PODE ATORMENTAR.", // 161
        "PELE PEDRA", // 162
        "TRANSFORMA A PELE EM PEDRA. AUMENTA DEF.", // 163
        "BARREIRA", // 164
        "CRIA UMA ESFERA DE AGUA. AUMENTA S.DEF.", // 165
        "RELAMPAGO", // 166
        "PODEROSA MAGIA DO AR. PODE PARALISAR.", // 167
        "FRENESI", // 168
        "ATACA O INIMIGO VARIAS VEZES.", // 169
        "BEIJO FADA", // 170
        "ENCANTA O INIMIGO COM UM BEIJO. PODE ENFEITICAR.", // 171
        "ESTOURO", // 172
        "CAUSA UM ESTOURO DE MONSTROS.", // 173
        "DRENAR VIDA", // 174
        "MORDE O INIMIGO PARA ABSORVER HP.", // 175
        "FAROL", // 176
        "USA MAGIA PARA EMITIR CLAROES DE LUZ.", // 177
        "CHUVA ROCHA", // 178
        "FAZ CAIR UMA VIOLENTA CHUVA DE ROCHAS DO CEU. PRECISA CARREGAR.", // 179
        "CURAR", // 180
        "UM FEITICO QUE CURA FERIDAS. RECUPERA 40 HP.", // 181
        "RUGIDO", // 182
        "UM GRITO ALTO QUE FAZ O INIMIGO BAIXAR SUA DEF.", // 183
        "CANALIZAR", // 184
        "RETIRA MANA DE UM OPONENTE.", // 185
        "FLECHA PRATA", // 186
        "DISPARA UMA FLECHA DE PRATA QUE PODE PARALISAR.", // 187
        "CELERIDADE", // 188
        "AUMENTA SUA EVASAO.", // 189
        "JATO LAMA", // 190
        "JOGA LAMA NA CARA DO INIMIGO.", // 191
        "ICAR", // 192
        "ERGA-SE PARA A VITORIA. AUMENTA S.ATT.", // 193
        "AGUA PORAO", // 194
        "COBRE O INIMIGO DE AGUA SUJA. PODE ENVENENAR.", // 195
        "ESPADA AGUA", // 196
        "ATACA O INIMIGO COM UMA ESPADA DE MANA PURO.", // 197
        "RODA FOGO", // 198
        "UM CIRCULO DE CHAMAS CERCA O INIMIGO.", // 199
        "COMBUSTIVEL", // 200
        "QUEIMA MANA PARA AUMENTAR ATT.", // 201
        "JULGAMENTO", // 202
        "UM ATAQUE QUE TIRA 2/3 DO MAX HP DO INIMIGO.", // 203
        "EXTINGUIR", // 204
        "SUFOCA O ESPIRITO DO INIMIGO. DIMINUI MUITO S.DEF.", // 205
        "DE MADEIRA", // 206
        "CAJADO", // 207
        "COURO", // 208
        "ESCUDO", // 209
        "PEITORAL", // 210
        "GREVAS", // 211
        "COM ESPINHOS", // 212
        "", // 213
        "MAGIA", // 214
        "", // 215
        "LANCA", // 216
        "VARA", // 217
        "ADAGA", // 218
        "GRANDE", // 219
        "ESPADA", // 220
        "TRIANGULAR", // 221
        "MURALHA", // 222
        "BERSERKER", // 223
        "MACHADO", // 224
        "ACOLCHOADO", // 225
        "COLETE", // 226
        "AMULETO", // 227
        "TEMPESTADE", // 228
        "BOTAS", // 229
        "DE GUERRA", // 230
        "COLAR", // 231
        "CORACAO", // 232
        "ARMADURA", // 233
        "CURTA", // 234
        "ANTIDOTO", // 235
        "PEQUENA", // 236
        "POCAO", // 237
        "METEORITO", // 238
        "DO TARTARO", // 239
        "CHAVE", // 240
        "PARALISIA", // 241
        "CURA", // 242
        "MADEIRA", // 243
        "DE FERRO", // 244
        "MINERIO", // 245
        "CORDA", // 246
        "BARRA DE FERRO", // 247
        "RELIQUIA", // 248
        "ORBE", // 249
        "DA TORRE", // 250
        "MEMORIA", // 251
        "PEDRA", // 252
        "PINGENTE", // 253
        "GOBLIN", // 254
        "CICLONE", // 255
        "ANEL", // 256
        "DE CARONTE", // 257
        "FLAUTA", // 258
        "MEDIA", // 259
        "DO CAPITAO", // 260
        "GANCHO", // 261
        "MARINHO", // 262
        "DO REI", // 263
        "FLAUTA", // 264
        "QUEIMADURA", // 265
        "DE HABILIDADE", // 266
        "LANTERNA", // 267
        "CONGELAMENTO", // 268
        "REFEICAO", // 269
        "GOSTOSA", // 270
        "DE CLASSE", // 271
        "UMA CERVEJA FORTE QUE CURA VENENO.", // 272
        "UMA MISTURA DE ERVAS QUE CURA 30 HP.", // 273
        "MATERIAL PARA MELHORAR ARMAS.", // 274
        "CHAVE DOS ANDARES SUPERIORES DA TORRE GBLN.", // 275
        "UM REMEDIO QUE CURA PARALISIA.", // 276
        "UM ORBE QUE ABRE OS PORTOES DO TARTARO.", // 277
        "CHAVE DOS ANDARES SUPERIORES DA TORRE GBLN.", // 278
        "UMA PEDRA RARA QUE PERMITE ESQUECER FEITICOS.", // 279
        "UM PINGENTE MAGICO QUE TRANSFORMA QUEM O USA EM GBLN.", // 280
        "UM ARTEFATO COM UMA INCRIVEL QUANTIDADE DE MAGIA DO AR.", // 281
        "UMA FLAUTA MAGICA QUE LEVA A LUGARES CONHECIDOS.", // 282
        "UMA MISTURA DE ERVAS QUE CURA 75 HP.", // 283
        "UMA CHAVE QUE ABRE A CABINE DO CAPITAO.", // 284
        "UM APARELHO PARA SE PRENDER A OBJETOS.", // 285
        "UMA FLAUTA MAGICA QUE TE LEVA PARA CASA.", // 286
        "UM CREME QUE CURA QUEIMADURAS.", // 287
        "UMA POCAO RARA. GUARDA O SABER DE ANTIGOS GUERREIROS.", // 288
        "REVELA E ACENDE OBJETOS.", // 289
        "UM CHA QUENTE.", // 290
        "NADA E MAIS GOSTOSO. RECUPERA 15 HP E MP.", // 291
        "UMA POCAO RARA QUE MUDA SEU ESTILO DE LUTA.", // 292
        "LARGAR", // 293
        "USAR", // 294
        "VOCE NAO ESTA ENVENENADO.", // 295
        "O VENENO FOI CURADO.", // 296
        "SEU HP JA ESTA CHEIO.", // 297
        "SEU HP FOI RECUPERADO.", // 298
        "VOCE NAO ESTA PARALISADO.", // 299
        "A PARALISIA FOI CURADA.", // 300
        "ESQUECER", // 301
        "VOCE ESQUECEU", // 302
        "VOCE NAO CONHECE NENHUM FEITICO.", // 303
        "VOCE NAO PODE USAR ISSO AQUI.", // 304
        "VOCE EQUIPOU:", // 305
        "VOCE O TIROU.", // 306
        "VOCE NAO PODE USAR ISSO COM UM MONSTRO POR PERTO.", // 307
        "VIAJAR PARA", // 308
        "VOCE NAO ESTA QUEIMADO.", // 309
        "A QUEIMADURA FOI CURADA.", // 310
        "VOCE GANHOU UM PONTO DE HABILIDADE.", // 311
        "VOCE NAO ESTA CONGELADO.", // 312
        "VOCE DESCONGELOU.", // 313
        "SEU ESTILO DE LUTA MUDOU.", // 314
        "OBTIDO!", // 315
        "", // 316
        "VOCE NAO TEM NADA PARA OFERECER.", // 317
        "E SEMPRE BEM-VINDO NA MINHA FORJA.", // 318
        "FORJAR ESTES DOIS?", // 319
        "", // 320
        "VOLTE QUANDO ESTIVER PRONTO.", // 321
        "VOCE NAO PODE CARREGAR MAIS NADA.", // 322
        "AQUI ESTA:", // 323
        "NAO POSSO FORJAR NADA COM ISSO.", // 324
        "UM", // 325
        "UM", // 326
        "APARECE.", // 327
        "ESTA FORA DE COMBATE.", // 328
        "VOCE ENCONTROU", // 329
        "VOCE NAO PODE FUGIR!", // 330
        "VOCE FUGIU EM SEGURANCA.", // 331
        "VOCE NAO CONSEGUIU FUGIR.", // 332
        "SOFRE", // 333
        "DE DANO.", // 334
        "SE DEFENDE.", // 335
        "ATACA.", // 336
        "ERROU.", // 337
        "NAO TEM MP SUFICIENTE.", // 338
        "USOU", // 339
        "ESTA CARREGANDO.", // 340
        "DESVIOU DO ATAQUE.", // 341
        "ACERTOU", // 342
        "VEZES!", // 343
        "RECUPEROU", // 344
        "HP.", // 345
        "ABSORVEU HP.", // 346
        "MAS FALHOU.", // 347
        "ESTA CONFUSO.", // 348
        "EXTRAIU", // 349
        "MP.", // 350
        "CAIU NO SONO.", // 351
        "FOI QUEIMADO.", // 352
        "FOI CONGELADO.", // 353
        "ESTA PARALISADO.", // 354
        "FOI ENVENENADO.", // 355
        "RESISTIU.", // 356
        ":", // 357
        "SUBIU.", // 358
        "CAIU.", // 359
        "RECUPEROU MP.", // 360
        "CONTRA-ATACA.", // 361
        "COMBO", // 362
        "GOLPES!", // 363
        "O ATAQUE PERFURA.", // 364
        "ESTA SANGRANDO.", // 365
        "FOI NOCAUTEADO.", // 366
        "FOI PEGO DE SURPRESA.", // 367
        "ESTA DORMINDO PROFUNDAMENTE.", // 368
        "ESTA CONGELADO POR COMPLETO.", // 369
        "ESTA PARALISADO. NAO PODE SE MEXER.", // 370
        "SE FERIU EM SUA CONFUSAO.", // 371
        "SOFRE COM A QUEIMADURA.", // 372
        "SOFRE COM O VENENO.", // 373
        "ACORDOU.", // 374
        "DESCONGELOU.", // 375
        "PODE SE MEXER DE NOVO.", // 376
        "NAO ESTA MAIS CONFUSO.", // 377
        "RECUPEROU HP E MP.", // 378
        "DEIXOU CAIR", // 379
        "MAS SEUS ESPACOS DE FEITICO ESTAO CHEIOS.", // 380
        "APRENDEU", // 381
        "", // 382
        "", // 383
        "", // 384
        "", // 385
        "", // 386
        "", // 387
        "", // 388
        "", // 389
        "", // 390
        "", // 391
        "", // 392
        "", // 393
        "", // 394
        "", // 395
        "", // 396
        "", // 397
        "", // 398
        "", // 399
        "", // 400
        "", // 401
        "", // 402
        "", // 403
        "", // 404
        "", // 405
        "", // 406
        "", // 407
        "", // 408
        "", // 409
        "", // 410
        "VOLTAR AO TITULO?", // 411
        "SAIR DO JOGO?", // 412
        "UMA NOVA JORNADA VAI COMECAR.", // 413
        "BOA SORTE.", // 414
        "VOCE ACORDA NA FLORESTA.", // 415
        "A PORTA ESTA TRANCADA.", // 416
        "UMA ESTANTE CHEIA DE LIVROS VELHOS.", // 417
        "UM POCO. A AGUA E FRIA E LIMPA.", // 418
        "O BARRIL ESTA VAZIO.", // 419
        "PAO FRESCO ESFRIANDO AQUI.", // 420
        "UMA PANELA DE ENSOPADO ESTA FERVENDO.", // 421
        "AS FLORES TEM UM CHEIRO BOM.", // 422
        "SUA BOLSA ESTA CHEIA.", // 423
        "QUER COMER ALGO?", // 424
        "TA BOM. VOLTE SE FICAR COM FOME.", // 425
        "VOCE DESCANSOU.", // 426
        "UM ORBE BRILHA NA ESTATUA.", // 427
        "A ESTATUA JA TEM UM ORBE.", // 428
        "VOCE OUVE UM CLIQUE EM ALGUM LUGAR.", // 429
        "QUEM ESTA AI?", // 430
        "VOCE NAO DEVERIA ESTAR AQUI.", // 431
        "ENTAO VOCE E", // 432
        "O FOGO ESTA ACESO.", // 433
        "... E VOCE MESMO?", // 434
        "ME DEIXE EM PAZ.", // 435
        "EU DISSE PARA ME DEIXAR EM PAZ!", // 436
        "VOCE NAO VAI PASSAR!", // 437
        "IMPOSSIVEL... EU PERDI.", // 438
        "UM GBLN! SOCORRO!", // 439
        "OLA.", // 440
        "UM GBLN? PARA TRAS!", // 441
        "GBLNS NAO SAO BEM-VINDOS AQUI!", // 442
        "TOME CUIDADO LA FORA.", // 443
        "VOCE ME VENCEU...", // 444
        "DA PROXIMA VEZ", // 445
        "VOU ESTAR ESPERANDO POR VOCE.", // 446
        "NAO ME FACA ESPERAR.", // 447
        "", // 448
        "VOCE DERROTOU SEU RIVAL. E HORA DE IR.", // 449
        "O PORTAL ESTA ABERTO. VA EM FRENTE.", // 450
        "ESTE PORTAL LEVA DE VOLTA A FLORESTA.", // 451
        "ESTA PRONTO PARA IR?", // 452
        "ENTAO TERMINE O QUE COMECOU.", // 453
        "GBLN! SAIA DA MINHA FRENTE!", // 454
        "O QUE UM GBLN FAZ AQUI?", // 455
        "VOLTE PARA SUA TORRE, GBLN.", // 456
        "O CAMINHO E LONGO.", // 457
        "AS COISAS ESTAO MELHORES. OBRIGADO.", // 458
        "SAO TEMPOS DIFICEIS.", // 459
        "ME SINTO SEGURO DE NOVO.", // 460
        "NAO GOSTO DE FICAR AQUI FORA.", // 461
        "EU SEI QUE E VOCE,", // 462
        "ATE UM GBLN E BEM-VINDO AQUI.", // 463
        "ENTAO VOCE CHEGOU ATE AQUI.", // 464
        "BEM LUTADO.", // 465
        "VOCE DE NOVO? DESTA VEZ NAO VOU PERDER!", // 466
        "COMO PODE SER...", // 467
        "VOCE ACHOU MEU ESCONDERIJO.", // 468
        "NAO VOU TE INCOMODAR DE NOVO.", // 469
        "VOCE NAO VAI ENTRAR NA IGREJA.", // 470
        "PREPARE-SE!", // 471
        "VA. A IGREJA ESTA ABERTA PARA VOCE.", // 472
        "UM CAIXOTE DE SUPRIMENTOS. ALGO SE MEXE DENTRO.", // 473
        "UM MONSTRO PULOU DO CAIXOTE!", // 474
        "UMA LUZ FORTE ENCHE A SALA.", // 475
        "VOCE VAI CONTINUAR?", // 476
        "ENTAO DESCANSE AGORA.", // 477
        "ENTAO ACORDE,", // 478
        "VOCE ACORDOU! EU ESTAVA PREOCUPADO.", // 479
        "SEU PROGRESSO FOI SALVO.", // 480
        "SUA JORNADA COMECA DE NOVO.", // 481
        "GANHOU", // 482
        "EXP.", // 483
        "SUBIU DE NIVEL!", // 484
        "AGORA E NIVEL", // 485
        "CIDADE", // 486
        "FLORESTA", // 487
        "ACAMPAMENTO", // 488
        "CAVERNA", // 489
        "", // 490
        "TORRE GBLN", // 491
        "PROIBIDO ENTRAR!", // 492
        "PORTOES DO TARTARO", // 493
        "CONTINUAR", // 494
        "NOVO JOGO", // 495
        "OPCOES", // 496
        "", // 497
        "MUSICA", // 498
        "SOM", // 499
        "TELA CHEIA", // 500
        "TAMANHO", // 501
        "VELOCIDADE", // 502
        "ANIMACOES", // 503
        "IDIOMA", // 504
        "PORTUGUES", // 505
        "SIM", // 506
        "NAO", // 507
        "LENTA", // 508
        "RAPIDA", // 509
        "NORMAL", // 510
        "CANCELAR", // 511
        "ACEITAR", // 512
        "QUAL E O SEU NOME?", // 513
        "APAG", // 514
        "OK", // 515
        "ESCOLHA SUA CLASSE", // 516
        "GUERREIRO", // 517
        "MAGO", // 518
        "QUAL E O NOME DO SEU RIVAL?", // 519
        "COMPRAR", // 520
        "VENDER", // 521
        "SAIR", // 522
        "FORJAR", // 523
        "CRIADO POR", // 524
        "AGRADECIMENTOS", // 525
        "OBRIGADO POR JOGAR!", // 526
        "CONTINUA...", // 527
        "FIM", // 528
        "OURO", // 529
        "NOVO PODER OBTIDO!", // 530
        "", // 531
        "NAO HA ESPACO PARA MAIS DO TIPO", // 532
        "NA SUA BOLSA.", // 533
        "AH,", // 534
        "BEM-VINDO! VEJA MEUS PRODUTOS.", // 535
        "VOLTOU! DE UMA OLHADA.", // 536
        "BEM-VINDO A MINHA LOJA.", // 537
        "POR", // 538
        "G?", // 539
        "COMPRAR", // 540
        "POR", // 541
        "G?", // 542
        "VOCE NAO TEM DINHEIRO PARA ISSO.", // 543
        "VOCE NAO TEM OURO SUFICIENTE.", // 544
        "TUDO BEM.", // 545
        "TALVEZ DA PROXIMA VEZ.", // 546
        "SUA BOLSA ESTA CHEIA.", // 547
        "OBRIGADO!", // 548
        "OBRIGADO PELA COMPRA.", // 549
        "VENDER POR", // 550
        "OBRIGADO. UM PRAZER FAZER NEGOCIO.", // 551
        "VOLTE SEMPRE!", // 552
        "SE CUIDA,", // 553
        ", BEM-VINDO DE VOLTA.", // 554
        "DESCANSE AQUI O QUANTO PRECISAR.", // 555
        "OS PORTAIS TE LEVARAO AONDE PRECISAR.", // 556
        "MESMO COMO GBLN, VOCE E BEM-VINDO AQUI.", // 557
        " SERA DIFERENTE!", // 558
        "TOTALMENTE CURADO!", // 559
        "VOCE ESTA LIVRE PARA IR.", // 560
        "SIM", // 561
        "NAO", // 562
        "", // 563
        "", // 564
        "", // 565
        "", // 566
        "", // 567
        "", // 568
        "", // 569
        "", // 570
        "", // 571
        "", // 572
        "", // 573
        "", // 574
        "", // 575
        "", // 576
        "BEM-VINDO!", // 577
        "", // 578
        "TRILHA OESTE", // 579
        "TRILHA NORTE", // 580
        "CUIDADO COM", // 581
        "AS PEDRAS", // 582
        "AQUI JAZEM OS", // 583
        "HEROIS DE", // 584
        "OUTRORA", // 585
        "SO OS DIGNOS", // 586
        "PODEM PASSAR", // 587
        "ENTRADA PROIBIDA", // 588
        "APERTE START", // 589
        "MAGIAS", // 590
        "SAIR", // 591
        "CHAVES", // 592
        "MATERIAL", // 593
        "ARMAS", // 594
        "CORPO", // 595
        "PRIMARIA", // 596
        "SECUNDARIA", // 597
        "BOTAS", // 598
        "HABILIDADES", // 599
        "VIAJAR PARA:", // 600
        "LUTAR", // 601
        "ATACAR", // 602
        "FUGIR", // 603
        "NAO SE MEXE.", // 604
        "PROIBIDA A ENTRADA DE GBLNS!", // 605
        "A LOJA ESTA FECHADA.", // 606
        "GBLNS NAO PODEM ENTRAR AQUI!", // 607
        "SAIR DO NAVIO?", // 608
        "", // 609
        "", // 610
        "", // 611
        "", // 612
        "", // 613
        "", // 614
        "", // 615
        "HA UM MONSTRO POR PERTO! CUIDADO." // 616
    };
}
